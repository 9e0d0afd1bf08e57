/*
 * Start names the scenes, installs Build as Engine.build and loads scene 0. Engine.Load clears all
 * objects and calls Build again on every later load, so each scene is built fresh. Build picks the
 * main menu for index 0, the loading screen for 1, and one shared level layout for every other
 * index. The helpers create objects and components and then fill in their public fields: Panel
 * gives each panel a TweenAlpha, and Station connects a BusArrived to its rickshaw, marker and
 * camera.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Utility;

// The engine's part: the scene names by build index and a builder that lays each scene out in code,
// setting the public fields as the editor would. The scenes themselves are not written.
public static class Scenes
{
	public static void Start()
	{
		// Twelve names: index 2 is "Level 1" and index 11 is "Level 10", so level n lives at index
		// n + 1.
		Engine.sceneNames = new[] { "Main Menu", "Loading" }.Concat(Enumerable.Range(1, 10).Select(n => "Level " + n)).ToArray();
		// This must be set before Load, which calls it.
		Engine.build = Build;
		Engine.Load(0);
	}

	static void Build(int index)
	{
		if (index == 0)
		{
			BuildMainMenu();
		}
		else if (index == 1)
		{
			Add<LoadingScreen>("LoadingScreen");
		}
		else
		{
			BuildLevel();
		}
	}

	static T Add<T>(string name) where T : Component, new()
	{
		// The stub runs Awake inside AddComponent, so Awake sees default field values; anything
		// assigned after this returns comes later.
		return new GameObject(name).AddComponent<T>();
	}

	static GameObject At(string name, float x, float z)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, 0f, z);
		return o;
	}

	static UIPanel Panel(string name, float alpha)
	{
		UIPanel panel = Add<UIPanel>(name);
		panel.alpha = alpha;
		// TweenAlpha fades the UIRect found on its own object, so it must sit on the same object
		// as the panel.
		panel.gameObject.AddComponent<TweenAlpha>();
		return panel;
	}

	static void BuildMainMenu()
	{
		MainMenu menu = Add<MainMenu>("MainMenu");
		menu.unityID = "1000001";
		menu.admobBannerID = "admob-banner-1";
		menu.admobInterID = "admob-interstitial-1";
		menu.heyzapId = "heyzap-1";
		menu.applovinSDKKey = "applovin-key-1";
		menu.vungleAppID = "vungle-app-1";
		menu.vunglePlacementID = "vungle-placement-1";
		menu.mainmenupanel = Panel("MainMenuPanel", 1f);
		menu.selectlevelpanel = Panel("SelectLevelPanel", 0f);
		menu.loadingscreenpanel = Panel("LoadingScreenPanel", 0f);
		menu.quitgamepanel = Panel("QuitGamePanel", 0f);
		for (int n = 2; n <= 10; n++)
		{
			// Sets the nine fields lock2 to lock10 by name; a missing field makes GetField return
			// null and SetValue throw.
			typeof(MainMenu).GetField("lock" + n).SetValue(menu, Add<UISprite>("Lock" + n));
		}
	}

	static void BuildLevel()
	{
		General general = Add<General>("General");
		general.controlspanel = new GameObject("Controls");
		general.dashboardpanel = new GameObject("Dashboard");
		GameObject rickshaw = At("Rickshaw", 0f, 0f);
		rickshaw.tag = "Vehicle";
		rickshaw.AddComponent<Rickshaw>();
		rickshaw.AddComponent<RCCCarControllerV2>();
		// Program.Send passes the Rickshaw's Collider to trigger handlers; without this component
		// they would get null.
		rickshaw.AddComponent<Collider>();
		rickshaw.transform.eulerAngles = new Vector3(0f, 30f, 0f);
		general.rickshaw = rickshaw;
		general.innercam = new GameObject("InnerCamera");
		general.innercam.AddComponent<AudioSource>();
		general.maincamera = new GameObject("MainCamera");
		MapCameraScript map = Add<MapCameraScript>("MapCamera");
		map.bus = rickshaw;
		general.mapcamera = map.gameObject;
		general.controlsselectionpanel = Panel("ControlsSelectionPanel", 0f);
		general.gameoverpanel = Panel("GameOverPanel", 0f);
		general.levelcompletedpanel = Panel("LevelCompletedPanel", 0f);
		general.quitgamepanel = Panel("QuitGamePanel", 0f);
		general.pausegamepanel = Panel("PauseGamePanel", 0f);
		general.headlightsprite = Add<UISprite>("Headlight");
		general.rickshawinterior = Add<UISprite>("RickshawInterior");
		general.viewvideoadlabel = Add<UILabel>("ViewVideoAdLabel");
		general.rewardedvideolabel = Add<UILabel>("RewardedVideoLabel");
		general.rewardedvideolabel.enabled = false;
		general.fullsong = new AudioClip { name = "FullSong" };
		Add<DayNight>("Sun").timelabel = Add<UILabel>("TimeLabel");

		GameObject stoppoint = new GameObject("StopPoint");
		stoppoint.AddComponent<PointMovement>();
		// Left inactive, so Engine.Step never starts its PointMovement.
		stoppoint.SetActive(false);
		for (int i = 1; i <= 3; i++)
		{
			GameObject rider = new GameObject("Rider" + i);
			rider.SetActive(false);
			// Route i puts the passenger at x = 20i + 3, z = 10, the start station at (20i, 10)
			// and the end station at (20i, 60); for i = 2 that is (43, 10), (40, 10) and (40, 60).
			GameObject passenger = At("Passenger" + i, 20f * i + 3f, 10f);
			passenger.tag = "Chacha";
			passenger.AddComponent<Animator>();
			passenger.AddComponent<CapsuleCollider>();
			PassengerAI ai = passenger.AddComponent<PassengerAI>();
			ai.startbusstation = Station("Start" + i, 20f * i, 10f, stoppoint, rickshaw);
			ai.destinationbusstation = Station("End" + i, 20f * i, 60f, stoppoint, rickshaw);
			ai.rickshaw = rickshaw;
			ai.chacha = rider;
		}

		At("CrashZone", -30f, 0f).AddComponent<BusCollider>().gameObject.AddComponent<Collider>();
		Passengers seat = Add<Passengers>("Seat");
		seat.chacha = new GameObject("Chacha");
		seat.chachi = new GameObject("Chachi");
		Add<TimedObjectDestructor>("Smoke");
	}

	static GameObject Station(string name, float x, float z, GameObject stoppoint, GameObject rickshaw)
	{
		BusArrived station = At(name, x, z).AddComponent<BusArrived>();
		// The target point sits 2 units further along z, for example (20, 12) for Start1.
		station.targetpoint = At(name + "Point", x, z + 2f);
		station.stoppoint = stoppoint;
		station.camera2 = new GameObject(name + "Camera");
		station.camera2.SetActive(false);
		station.stationmarker = new GameObject(name + "Marker");
		station.rickshaw = rickshaw;
		return station.gameObject;
	}
}
