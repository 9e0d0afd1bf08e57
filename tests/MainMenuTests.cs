/*
 * Drives the main menu scene (index 0) through the test harness. Each test calls Open(0), sends
 * button events by object and button name, and advances simulated time. It then checks logged SDK
 * and URL calls with Count, panel and sprite alpha, Time.timeScale and the loaded level.
 * PlayerPrefs level flags are written before Open(0) so the menu sees them when the scene opens.
 * Choosing an unlocked level passes through the loading scene (index 1) before the chosen scene
 * loads.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void AdSdksStartAndPreloadInterstitials()
	{
		Open(0);
		Assert.Equal(1, Count("AdMob init admob-banner-1 admob-interstitial-1"));
		Assert.Equal(1, Count("AdMob load interstitial"));
		Assert.Equal(1, Count("Unity Ads init 1000001"));
		Assert.Equal(1, Count("Heyzap start heyzap-1"));
		Assert.Equal(1, Count("Heyzap fetch interstitial"));
		Assert.Equal(1, Count("StartApp load ad"));
		Assert.Equal(1, Count("StartApp show splash"));
		Assert.Equal(1, Count("AppLovin preload interstitial"));
		Assert.Equal(1, Count("Vungle init vungle-app-1 vungle-placement-1"));
		Assert.Equal(1, Count("Vungle load ad vungle-placement-1"));
	}

	[Fact]
	public void UnlockedLevelsHideTheirLocks()
	{
		// Only levels 2 and 7 are unlocked; their locks must reach alpha 0, while every other lock
		// stays at 1.
		for (int n = 2; n <= 10; n++)
		{
			PlayerPrefs.SetInt("Level" + n, n == 2 || n == 7 ? 1 : 0);
		}
		Open(0);
		for (int n = 2; n <= 10; n++)
		{
			Assert.Equal(n == 2 || n == 7 ? 0f : 1f, Get<UISprite>("Lock" + n).alpha);
		}
	}

	[Fact]
	public void PanelsSwitchAndLinksOpen()
	{
		Open(0);
		Send("MainMenu", "PlayGameButton");
		// The 1.1 second wait lets the panel switch finish before alphas are compared.
		Wait(1.1f);
		Assert.Equal(0f, Get<UIPanel>("MainMenuPanel").alpha);
		Assert.Equal(1f, Get<UIPanel>("SelectLevelPanel").alpha);
		Send("MainMenu", "BackToMainMenuButton");
		Wait(1.1f);
		Assert.Equal(1f, Get<UIPanel>("MainMenuPanel").alpha);
		Assert.Equal(0f, Get<UIPanel>("SelectLevelPanel").alpha);
		Send("MainMenu", "PrivacyPolicyLink");
		Send("MainMenu", "MoreGamesButton");
		Send("MainMenu", "RateUSButton");
		Assert.Equal(1, Count("OpenURL https://studio.example/privacypolicy/"));
		Assert.Equal(1, Count("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio"));
		Assert.Equal(1, Count("OpenURL https://play.google.com/store/apps/details?id=com.example.rickshawgame"));
	}

	[Fact]
	public void EscapeAsksBeforeQuitting()
	{
		Open(0);
		// One 0.02 second frame with Escape held opens the quit dialog and pauses the game by
		// setting timeScale to 0.
		Engine.Step(0.02f, KeyCode.Escape);
		Wait(1.1f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1f, Get<UIPanel>("QuitGamePanel").alpha);
		Send("MainMenu", "QuitGameNoButton");
		Wait(1.1f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0f, Get<UIPanel>("QuitGamePanel").alpha);
		// Choosing No restores timeScale and closes the dialog without quitting; only Yes sets
		// Engine.quit.
		Assert.False(Engine.quit);
		Send("MainMenu", "QuitGameYesButton");
		Assert.True(Engine.quit);
	}

	// A locked level does nothing; an unlocked one goes through the loading scene.
	[Fact]
	public void LevelChoiceGoesThroughTheLoadingScene()
	{
		PlayerPrefs.SetInt("Level3", 1);
		PlayerPrefs.SetInt("Level4", 0);
		Open(0);
		Send("MainMenu", "SelectLevel4");
		// Level4 is locked, so after a frame scene 0 is still loaded.
		Wait(0.02f);
		Assert.Equal(0, Application.loadedLevel);
		Send("MainMenu", "SelectLevel3");
		Wait(0.02f);
		Assert.Equal(1, Application.loadedLevel);
		// After the loading scene's delay the chosen level is loaded by name.
		Wait(4.1f);
		Assert.Equal("Level 3", Application.loadedLevelName);
	}
}

public class LoadingScreenTests : GameTest
{
	[Fact]
	public void ShowsAdsThenLoadsTheChosenSceneAfterFourSeconds()
	{
		Open(0);
		Send("MainMenu", "SelectLevel1");
		// At 3.9 seconds the ads have been shown and the loading scene is still up; by 4.1 seconds
		// scene 2 is loaded, which brackets the four-second delay.
		Wait(3.9f);
		Assert.Equal(1, Count("AdMob show interstitial"));
		Assert.Equal(1, Count("AdMob show banner defaultBanner TOP_RIGHT"));
		Assert.Equal(1, Application.loadedLevel);
		Wait(0.2f);
		Assert.Equal(2, Application.loadedLevel);
	}
}
