/*
 * Runs the main menu scene. Start resets the time scale and initializes the Admob, Unity Ads,
 * Heyzap, StartApp, AppLovin and Vungle SDKs, preloading their ads. Update pauses the game behind
 * the quit panel when Escape is pressed, and hides the lock sprites of levels saved as unlocked.
 * Button handlers cross-fade panels through their TweenAlpha components, open store or policy
 * pages, or quit. Each level selector writes the scene index to play into the static
 * LoadingScreen.leveltoload and then loads scene 1, so that value is set before the scene change.
 */
using System;
using System.Collections.Generic;
using admob;
using Heyzap;
using StartApp;
using UnityEngine;
using UnityEngine.Advertisements;

public class MainMenu : MonoBehaviour
{
	public string unityID;

	public string admobBannerID;

	public string admobInterID;

	public string heyzapId;

	public string applovinSDKKey;

	public string vungleAppID;

	public string vunglePlacementID;

	public UIPanel mainmenupanel;

	public UIPanel selectlevelpanel;

	public UIPanel loadingscreenpanel;

	public UIPanel quitgamepanel;

	public UISprite lock2;

	public UISprite lock3;

	public UISprite lock4;

	public UISprite lock5;

	public UISprite lock6;

	public UISprite lock7;

	public UISprite lock8;

	public UISprite lock9;

	public UISprite lock10;

	private void Start()
	{
		// Time.timeScale is global and survives scene loads, so a 0 left by a pause elsewhere
		// would otherwise carry into the menu.
		Time.timeScale = 1f;
		Admob.Instance().initAdmob(admobBannerID, admobInterID);
		Admob.Instance().loadInterstitial();
		Advertisement.Initialize(unityID);
		HeyzapAds.Start(heyzapId, 0);
		HZInterstitialAd.Fetch();
		StartAppWrapper.init();
		StartAppWrapper.loadAd();
		StartAppWrapper.showSplash();
		AppLovin.SetSdkKey(applovinSDKKey);
		AppLovin.InitializeSdk();
		AppLovin.PreloadInterstitial();
		// Vungle.init takes an array of placement IDs, so the single configured ID is copied out
		// of the dictionary's keys into a one-element array. A null ID makes Add throw, which
		// skips the Vungle setup.
		Dictionary<string, bool> placements = new Dictionary<string, bool>();
		placements.Add(this.vunglePlacementID, false);
		string[] placementIDs = new string[placements.Keys.Count];
		placements.Keys.CopyTo(placementIDs, 0);
		Vungle.init(this.vungleAppID, placementIDs);
		Vungle.loadAd(this.vunglePlacementID);
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Pauses the game behind the quit dialog; QuitGameNoButton reverses the fade and
			// restores a time scale of 1.
			this.quitgamepanel.GetComponent<TweenAlpha>().PlayForward();
			Time.timeScale = 0f;
		}
		// Polled every frame. PlayerPrefs.GetInt yields 0 for a missing key, so a level stays
		// locked until its key holds exactly 1, and a lock hidden here is never shown again during
		// this scene.
		if (PlayerPrefs.GetInt("Level2") == 1)
		{
			this.lock2.alpha = 0f;
		}
		if (PlayerPrefs.GetInt("Level3") == 1)
		{
			this.lock3.alpha = 0f;
		}
		if (PlayerPrefs.GetInt("Level4") == 1)
		{
			this.lock4.alpha = 0f;
		}
		if (PlayerPrefs.GetInt("Level5") == 1)
		{
			this.lock5.alpha = 0f;
		}
		if (PlayerPrefs.GetInt("Level6") == 1)
		{
			this.lock6.alpha = 0f;
		}
		if (PlayerPrefs.GetInt("Level7") == 1)
		{
			this.lock7.alpha = 0f;
		}
		if (PlayerPrefs.GetInt("Level8") == 1)
		{
			this.lock8.alpha = 0f;
		}
		if (PlayerPrefs.GetInt("Level9") == 1)
		{
			this.lock9.alpha = 0f;
		}
		if (PlayerPrefs.GetInt("Level10") == 1)
		{
			this.lock10.alpha = 0f;
		}
	}

	public void PrivacyPolicyLink()
	{
		Application.OpenURL("https://studio.example/privacypolicy/");
	}

	public void BackToMainMenuButton()
	{
		this.mainmenupanel.GetComponent<TweenAlpha>().PlayForward();
		this.selectlevelpanel.GetComponent<TweenAlpha>().PlayReverse();
	}

	public void PlayGameButton()
	{
		this.mainmenupanel.GetComponent<TweenAlpha>().PlayReverse();
		this.selectlevelpanel.GetComponent<TweenAlpha>().PlayForward();
	}

	public void MoreGamesButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void RateUSButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.rickshawgame");
	}

	public void QuitGameYesButton()
	{
		Application.Quit();
	}

	public void QuitGameNoButton()
	{
		this.quitgamepanel.GetComponent<TweenAlpha>().PlayReverse();
		Time.timeScale = 1f;
	}

	public void SelectLevel1()
	{
		// Level 1 has no unlock check. Level N stores scene index N+1 (for example, SelectLevel5
		// stores 6) before loading scene 1.
		LoadingScreen.leveltoload = 2;
		Application.LoadLevel(1);
	}

	public void SelectLevel2()
	{
		// Returns without effect while Level2 is not 1, which matches the lock sprite that Update
		// still shows.
		if (PlayerPrefs.GetInt("Level2") == 1)
		{
			LoadingScreen.leveltoload = 3;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel3()
	{
		if (PlayerPrefs.GetInt("Level3") == 1)
		{
			LoadingScreen.leveltoload = 4;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel4()
	{
		if (PlayerPrefs.GetInt("Level4") == 1)
		{
			LoadingScreen.leveltoload = 5;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel5()
	{
		if (PlayerPrefs.GetInt("Level5") == 1)
		{
			LoadingScreen.leveltoload = 6;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel6()
	{
		if (PlayerPrefs.GetInt("Level6") == 1)
		{
			LoadingScreen.leveltoload = 7;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel7()
	{
		if (PlayerPrefs.GetInt("Level7") == 1)
		{
			LoadingScreen.leveltoload = 8;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel8()
	{
		if (PlayerPrefs.GetInt("Level8") == 1)
		{
			LoadingScreen.leveltoload = 9;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel9()
	{
		if (PlayerPrefs.GetInt("Level9") == 1)
		{
			LoadingScreen.leveltoload = 10;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel10()
	{
		if (PlayerPrefs.GetInt("Level10") == 1)
		{
			LoadingScreen.leveltoload = 11;
			Application.LoadLevel(1);
		}
	}
}
