/*
 * Each test opens a scene through GameTest.Open, drives it by sending messages and stepping 0.02 s
 * frames, and then checks General's statics, PlayerPrefs, object activity, panel alpha,
 * Time.timeScale and counts of printed lines. General's statics and PlayerPrefs survive scene
 * loads, so a test that reads them sets them first. Scene 2 is "Level 1", and Open has already run
 * one frame in it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void LevelStartResetsStateAndSetsTheGoal()
	{
		Open(2);
		General.passengercounters = 5;
		PlayerPrefs.SetInt("Level3", 1);
		PlayerPrefs.SetInt("Level4", 0);
		// SelectLevel3 loads at the end of the next frame, and the frame after that runs Start,
		// hence two frames; the test expects scene 4, "Level 3", as current and 2 as previous.
		Send("General", "SelectLevel3");
		Wait(0.04f);
		Assert.Equal(0, General.passengercounters);
		Assert.Equal(4, General.levelcurrent);
		Assert.Equal(2, General.levelprevious);
		Deliver(1);
		Wait(3f);
		// One delivery leaves Level4 locked and a second unlocks it, so this level is expected to
		// need two passengers.
		Assert.Equal(0, PlayerPrefs.GetInt("Level4"));
		Deliver(2);
		Wait(3f);
		Assert.Equal(1, PlayerPrefs.GetInt("Level4"));
	}

	[Fact]
	public void StationSpawnsMarkersAndSlowVehicleArrivesOnce()
	{
		Open(2);
		Wait(0.7f);
		// Only markers on route 1's start side: x = 20 and z below 30 leave out End1 at z = 60.
		// After 35 frames two or three are expected, the first already past Start1Point's z of 12.
		GameObject[] points = Engine.objects.Where(o => o.name == "StopPoint(Clone)" && o.transform.position.x == 20f && o.transform.position.z < 30f).ToArray();
		Assert.InRange(points.Length, 2, 3);
		Assert.True(points[0].transform.position.z > Find("Start1Point").transform.position.z);
		Wait(0.6f);
		Assert.DoesNotContain(points[0], Engine.objects);
		Send("Start1", "OnTriggerStay", "Rickshaw");
		Send("Start1", "OnTriggerStay", "Rickshaw");
		Assert.True(Get<BusArrived>("Start1").isArrived);
		Assert.Equal(1, Get<Rickshaw>("Rickshaw").next);
		Assert.True(Find("Start1Camera").activeSelf);
		Assert.False(Find("Start1Marker").activeSelf);
	}

	[Fact]
	public void FastVehicleDoesNotArrive()
	{
		Open(2);
		// At speed 1.5 the stay is expected to be ignored, while Deliver's speed 0 arrives.
		Get<RCCCarControllerV2>("Rickshaw").speed = 1.5f;
		Send("Start1", "OnTriggerStay", "Rickshaw");
		Assert.False(Get<BusArrived>("Start1").isArrived);
		Assert.Equal(0, Get<Rickshaw>("Rickshaw").next);
	}

	[Fact]
	public void PassengerBoardsRidesAndGetsOff()
	{
		Open(4);
		Send("Start1", "OnTriggerStay", "Rickshaw");
		Vector3 before = Find("Passenger1").transform.position;
		Wait(1f);
		// Passenger1 starts at x = 23 and is expected to walk toward the station at x = 20.
		Assert.True(Find("Passenger1").transform.position.x < before.x);
		Send("Passenger1", "OnTriggerEnter", "Rickshaw");
		Assert.True(Find("Rider1").activeSelf);
		Assert.Equal("(0.0, 0.0, 0.0)", Find("Passenger1").transform.position.ToString());
		Assert.False(Get<CapsuleCollider>("Passenger1").enabled);
		Assert.True(Get<BusArrived>("Start1").stopparticleeffect);
		Assert.False(Find("Start1Camera").activeSelf);
		Send("End1", "OnTriggerStay", "Rickshaw");
		Wait(0.1f);
		Assert.Equal(1, General.passengercounters);
		Assert.False(Find("Rider1").activeSelf);
		Assert.True(Find("End1Camera").activeSelf);
		// The end camera is expected to be off 1.9 s after the stop, and the passenger gone by 3.1
		// s.
		Wait(1.8f);
		Assert.False(Find("End1Camera").activeSelf);
		Assert.True(Get<BusArrived>("End1").stopparticleeffect);
		Assert.NotNull(Find("Passenger1"));
		Wait(1.2f);
		Assert.Null(Find("Passenger1"));
	}

	[Fact]
	public void CompletedLevelUnlocksTheNextAndShowsOneInterstitial()
	{
		PlayerPrefs.SetInt("Level2", 0);
		Open(2);
		Deliver(1);
		// Deliver waits 0.2 s, so the unlock falls between 2.0 and 2.3 s after the first stop.
		Wait(1.8f);
		Assert.Equal(0, PlayerPrefs.GetInt("Level2"));
		Wait(0.3f);
		Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
		Assert.True(Get<UIPanel>("LevelCompletedPanel").alpha > 0f);
		Assert.Equal(0, Count("AdMob show interstitial"));
		Wait(0.6f);
		Assert.Equal(0f, Time.timeScale);
		Wait(1f);
		Assert.Equal(1, Count("AdMob show interstitial"));
		Assert.Equal(0, Count("StartApp show ad"));
	}

	[Fact]
	public void CompletionFallsBackToStartApp()
	{
		// An empty interstitial id keeps the AdMob stub from ever being ready, so the StartApp ad
		// is expected instead.
		Open(2, menu => menu.admobInterID = "");
		Deliver(1);
		Wait(3f);
		Assert.Equal(0, Count("AdMob show interstitial"));
		Assert.Equal(1, Count("StartApp show ad"));
	}

	// Each crash counts one failure; the third offers the rewarded video, which unlocks and loads
	// the next level when finished.
	[Fact]
	public void GameOverCountsEachCrashOnceAndTheThirdOffersTheVideo()
	{
		// The failure counter is static and outlives other tests, so it is cleared first.
		General.levelfailcounter = 0;
		PlayerPrefs.SetInt("Level2", 0);
		Open(2);
		for (int crash = 1; crash <= 3; crash++)
		{
			Send("CrashZone", "OnTriggerEnter", "Rickshaw");
			Wait(1.9f);
			Assert.Equal(1f, Time.timeScale);
			Wait(0.2f);
			// Game over is expected to freeze time between 1.9 and 2.1 s after the crash.
			Assert.Equal(0f, Time.timeScale);
			Assert.False(Find("Controls").activeSelf);
			Wait(0.5f);
			Assert.True(Get<UIPanel>("GameOverPanel").alpha > 0f);
			Assert.Equal(crash, General.levelfailcounter);
			Assert.Equal(crash == 3, Get<UILabel>("RewardedVideoLabel").enabled);
			// Count reads all output so far, so the single interstitial after the third crash
			// shows as 1.
			Assert.Equal(crash == 3 ? 1 : 0, Count("AdMob show interstitial"));
			if (crash < 3)
			{
				Send("General", "restartlevelbutton");
				Wait(0.04f);
			}
		}
		Send("General", "ShowRewardedVideo");
		// The Unity Ads stub reports Finished at once, so after one frame the level is expected to
		// be unlocked and "Level 2", scene 3, loaded.
		Wait(0.02f);
		Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
		Assert.Equal("Level 2", Application.loadedLevelName);
	}

	// Tipping over past 30 degrees either way ends the level; a slight lean does not.
	[Fact]
	public void RolloverEndsTheLevel()
	{
		Open(2);
		// The stub reads -10 back as 350 and -90 as 270; the first is expected to leave time
		// running, the second to end the level.
		Find("Rickshaw").transform.localEulerAngles = new Vector3(0f, 30f, -10f);
		Wait(0.1f);
		Assert.Equal(1f, Time.timeScale);
		Find("Rickshaw").transform.localEulerAngles = new Vector3(0f, 30f, -90f);
		Wait(0.02f);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Find("Controls").activeSelf);
	}

	[Fact]
	public void RewardedVideoOutsideTheThirdFailureUnlocksTheFullSong()
	{
		General.levelfailcounter = 0;
		PlayerPrefs.SetInt("FullSong", 0);
		Open(2);
		// With no failures, the video is expected to unlock FullSong and leave scene 2 loaded.
		Send("General", "OnLabelClick");
		Assert.Equal(1, PlayerPrefs.GetInt("FullSong"));
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void InnerCameraPlaysTheSongOrOffersTheVideo()
	{
		PlayerPrefs.SetInt("FullSong", 1);
		Open(2);
		Send("General", "toggleCamera");
		Wait(1f);
		Assert.True(Find("InnerCamera").activeSelf);
		Assert.False(Find("MainCamera").activeSelf);
		Assert.Equal(1f, Get<UISprite>("RickshawInterior").alpha);
		Assert.Equal(1, Count("PlayOneShot FullSong"));
		Send("General", "toggleCamera");
		Wait(0.1f);
		Assert.Equal(0f, Get<UISprite>("RickshawInterior").alpha);
		Send("General", "toggleCamera");
		Wait(0.1f);
		Assert.Equal(2, Count("PlayOneShot FullSong"));

		PlayerPrefs.SetInt("FullSong", 0);
		Send("General", "toggleCamera");
		Send("General", "toggleCamera");
		// With FullSong cleared, the label is expected to stay off for 15.9 s, be on and fully
		// opaque by 16.1 s, and fade to 0 within 10 s more.
		Wait(15.9f);
		Assert.False(Get<UILabel>("ViewVideoAdLabel").enabled);
		Wait(0.2f);
		Assert.True(Get<UILabel>("ViewVideoAdLabel").enabled);
		Assert.Equal(1f, Get<UILabel>("ViewVideoAdLabel").alpha);
		Wait(10f);
		Assert.Equal(0f, Get<UILabel>("ViewVideoAdLabel").alpha);
	}

	[Fact]
	public void PauseShowsAnInterstitialAndHoldsBackGameOver()
	{
		Open(2);
		Send("CrashZone", "OnTriggerEnter", "Rickshaw");
		// Pausing right after a crash is expected to keep the game-over panel hidden until the
		// game resumes.
		Send("General", "PauseGameButton");
		Wait(1.1f);
		Assert.Equal(1, Count("Heyzap show interstitial"));
		Assert.Equal(1f, Get<UIPanel>("PauseGamePanel").alpha);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Find("Controls").activeSelf);
		Engine.Step(0.02f, KeyCode.Escape);
		Send("General", "QuitGameNo");
		Wait(3f);
		Assert.Equal(0f, Get<UIPanel>("GameOverPanel").alpha);
		Send("General", "ResumeGameButton");
		Wait(1f);
		Assert.True(Get<UIPanel>("GameOverPanel").alpha > 0f);
		Assert.Equal(0f, Time.timeScale);
	}

	[Theory]
	[InlineData("", "1000001", "Unity Ads show ")]
	[InlineData("", "", "StartApp show ad")]
	public void PauseFallsBackFromHeyzapToUnityAdsToStartApp(string heyzapId, string unityId, string shown)
	{
		// An empty Heyzap id keeps the Heyzap stub unavailable; "1000001" is the Unity Ads id
		// Scenes sets, and "Unity Ads show " ends in a space because the zone is null.
		Open(2, menu =>
		{
			menu.heyzapId = heyzapId;
			menu.unityID = unityId;
		});
		Send("General", "PauseGameButton");
		Assert.Equal(0, Count("Heyzap show interstitial"));
		Assert.Equal(1, Count(shown));
	}

	[Fact]
	public void EscapeAsksBeforeQuitting()
	{
		Open(2);
		Engine.Step(0.02f, KeyCode.Escape);
		Wait(1.1f);
		Assert.Equal(1f, Get<UIPanel>("QuitGamePanel").alpha);
		Assert.Equal(0f, Time.timeScale);
		Send("General", "QuitGameNo");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Find("Controls").activeSelf);
		Send("General", "QuitGameYes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LevelButtonsLoadTheirScenes()
	{
		PlayerPrefs.SetInt("Level5", 1);
		PlayerPrefs.SetInt("Level6", 0);
		Open(2);
		// The restart prints the "Scene 2 Level 1" line a second time, after the one from Open.
		Send("General", "restartlevelbutton");
		Wait(0.02f);
		Assert.Equal(2, Count("Scene 2 Level 1"));
		// Level6 is locked, so scene 2 is expected to stay loaded; Level5 is unlocked and loads.
		Send("General", "SelectLevel6");
		Wait(0.02f);
		Assert.Equal(2, Application.loadedLevel);
		Send("General", "SelectLevel5");
		Wait(0.02f);
		Assert.Equal("Level 5", Application.loadedLevelName);
		Send("General", "NextLevelButton");
		Wait(0.02f);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Load(2);
		Send("General", "MainMenuButton");
		Wait(0.02f);
		// The menu button is expected to go through the loading scene, index 1, and reach the menu
		// about 4 s later.
		Assert.Equal(1, Application.loadedLevel);
		Wait(4.1f);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ControlSelectionFreezesTimeUntilChosen()
	{
		Open(2);
		Send("General", "controlsselectionbutton");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1f, Get<UIPanel>("ControlsSelectionPanel").alpha);
		Send("General", "SelectTiltControls");
		Assert.True(General.useAccelerometerForSteer);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Find("Controls").activeSelf);
		Send("General", "controlsselectionbutton");
		Send("General", "SelectButtonControls");
		Assert.False(General.useAccelerometerForSteer);
		Assert.False(General.steeringWheelControl);
		Assert.Equal(0f, Get<UIPanel>("ControlsSelectionPanel").alpha);
	}

	[Fact]
	public void MinimapTurnsWithTheVehicleAndHidesWhileFrozen()
	{
		Open(2);
		Find("Rickshaw").transform.Rotate(0f, 45f, 0f);
		Wait(0.04f);
		// Scenes gives the Rickshaw a yaw of 30, so after a 45 degree turn the map camera is
		// expected at 75.
		Assert.Equal(75f, Find("MapCamera").transform.eulerAngles.y, 3);
		Send("General", "controlsselectionbutton");
		Wait(0.02f);
		Assert.False(Find("MapCamera").activeSelf);
	}

	[Fact]
	public void ClockStartsAtARandomHourAndRunsThreeMinutesASecond()
	{
		// Sun pitch by hour: 15 degrees an hour, with hour 6 at 0, so hour 0 is 270 and hour 12 is
		// 90.
		float[] pitch = { 270, 285, 300, 315, 330, 345, 0, 15, 30, 45, 60, 75, 90, 105, 120, 135, 150, 165, 180, 195, 210, 225, 240 };
		Open(2);
		string label = Get<UILabel>("TimeLabel").text;
		int hour = int.Parse(label.Substring(0, 2));
		Assert.Equal(hour.ToString("00") + " : 00", label);
		Assert.Equal(pitch[hour], Find("Sun").transform.eulerAngles.x, 1);
		// At three minutes a second, 20 s makes one hour; the extra frame lets the label roll
		// over, and the pitch is expected 15 degrees further on.
		Wait(20.02f);
		Assert.StartsWith((hour + 1).ToString("00") + " : 0", Get<UILabel>("TimeLabel").text);
		Assert.Equal((pitch[hour] + 15f) % 360f, Find("Sun").transform.eulerAngles.x, 0);
	}

	[Fact]
	public void SeatTogglesItsRider()
	{
		Open(2);
		Assert.False(Find("Chacha").activeSelf);
		Send("Seat", "OnTriggerEnter", "Passenger1");
		Wait(0.02f);
		Assert.True(Find("Chacha").activeSelf);
		Send("Seat", "OnTriggerEnter", "Passenger1");
		Wait(0.02f);
		Assert.False(Find("Chacha").activeSelf);
	}

	[Fact]
	public void SmokeIsRemovedAfterItsTimeOut()
	{
		Open(2);
		// Open has already run one scene frame, so Smoke is expected to be alive at 0.92 s and
		// gone by 1.12 s.
		Wait(0.9f);
		Assert.NotNull(Find("Smoke"));
		Wait(0.2f);
		Assert.Null(Find("Smoke"));
	}
}
