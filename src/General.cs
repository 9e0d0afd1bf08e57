/*
 * Runs one level. Start records the level history, clears the static passenger count and control
 * choices, and sets a passenger goal from the scene name. Each frame, Update compares
 * passengercounters with that goal and checks the rickshaw's roll and BusCollider.gameover. On
 * failure or success it freezes time, shows the matching panel, unlocks the next level in
 * PlayerPrefs and shows an interstitial. Once the song is unlocked, the inner camera view plays
 * it; before that, it offers a rewarded video after 16 seconds. The public methods are UI handlers
 * for pausing, quitting, camera and control choice, and level selection.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class General : MonoBehaviour {
	
	public static bool useAccelerometerForSteer=false;

	public GameObject controlspanel;
	public GameObject dashboardpanel;
	
	public GameObject rickshaw;
	public GameObject innercam;
	public GameObject maincamera;
	public GameObject mapcamera;

	public UIPanel controlsselectionpanel;
	public UIPanel gameoverpanel;
	public UIPanel levelcompletedpanel;
	public UIPanel quitgamepanel;
	public UIPanel pausegamepanel;
	
	public UISprite headlightsprite;
	public UISprite rickshawinterior;
	public UILabel viewvideoadlabel;
	public UILabel rewardedvideolabel;
	
	public AudioClip fullsong;
	
	
	
	public static bool steeringWheelControl=false;
	/// <summary>
	/// Static, so it survives scene loads and can be changed from outside; Start resets it to 0 for
	/// each level.
	/// </summary>
	public static int passengercounters;
	private int passengergoal;
	
	
	/// <summary>
	/// gameover and levelcompleted are this level's end states, and once lets the failure step and
	/// the ads fire only once per scene, shared by the failure and completion paths.
	/// </summary>
	private bool gameover;
	private bool pausegame;
	private bool levelcompleted;
	private bool onceagain;
	private bool once;
	private bool videoadisshowing;
	private bool songplayed;
	
	/// <summary>
	/// Countdowns in seconds driven by Time.deltaTime, so each one stalls while timeScale is 0.
	/// </summary>
	private float levelcompletiontimer=2.0f;
	private float videoadtimer=15.0f;
	private float songtimer=16.0f;
	private float labeltimer=10.0f;
	
	/// <summary>
	/// Static level history that survives scene loads, while levelfailcounter counts failures
	/// across reloads until a finished rewarded video resets it.
	/// </summary>
	public static int levelprevious;
	public static int levelpreviousback;
	public static int levelcurrent;
	public static int levelfailcounter;
	
	public string vunglePlacementID;
	
	private float timerad = 0.5f;
	
	// Use this for initialization
	void Start () 
	{
		
		// Shifts the history one step: previous moves to previousback and current to previous,
		// then the loaded build index is stored.
		levelpreviousback = levelprevious;
		levelprevious = levelcurrent;
		levelcurrent = Application.loadedLevel;
		
		viewvideoadlabel.enabled=false;
		innercam.SetActive(false);
		
		passengercounters=0;
		gameover = false;
		controlsselectionpanel.alpha=0.0f;
		
		useAccelerometerForSteer= false;
		steeringWheelControl=false;
		
		// Without this, a scene left frozen by pause, game over or completion would start frozen.
		Time.timeScale=1.0f;
		
		// Passenger goal per scene name; for any other name passengergoal keeps its default of 0.
		if(Application.loadedLevelName =="Level 1")
		passengergoal=1;
		
		if(Application.loadedLevelName =="Level 2")
		passengergoal=1;
		
		if(Application.loadedLevelName =="Level 3")
		passengergoal=2;
		
		if(Application.loadedLevelName =="Level 4")
		passengergoal=2;
		
		if(Application.loadedLevelName =="Level 5")
		passengergoal=3;
		
		if(Application.loadedLevelName =="Level 6")
		passengergoal=3;
		
		if(Application.loadedLevelName =="Level 7")
		passengergoal=2;
		
		if(Application.loadedLevelName =="Level 8")
		passengergoal=2;
		
		if(Application.loadedLevelName =="Level 9")
		passengergoal=3;
		
		if(Application.loadedLevelName =="Level 10")
		passengergoal=3;
		
		
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		
		
		// Once the video offer label is shown, it stays opaque for 10 seconds, then turns
		// transparent while remaining enabled.
		if(viewvideoadlabel.enabled == true)
		{
			
		  if(labeltimer >= 0.0f)
		  {labeltimer -= Time.deltaTime;}
		
		  if(labeltimer <= 0.0f)
		  {viewvideoadlabel.alpha = 0.0f;}
		
		}
		
		// Hides the map camera whenever play is frozen and shows it again as soon as timeScale is
		// nonzero.
		if(Time.timeScale == 0.0f)
		{
		 mapcamera.SetActive(false);
		}
		
		else
		{
		mapcamera.SetActive(true);
		}
		
			
		if(innercam.activeInHierarchy)
		{
		rickshawinterior.alpha=1.0f;
		
		// FullSong becomes 1 only after a rewarded video finishes outside the third-failure case;
		// without it, 16 seconds in the inner view enable the offer label.
		if(PlayerPrefs.GetInt("FullSong")==1)
		{
		    // songplayed limits the full song to one play per switch to the inner camera, and
		    // toggleCamera clears it.
		    if(!songplayed)
			{
		     innercam.GetComponent<AudioSource>().PlayOneShot(fullsong);      
			 songplayed= true;
			}
			
		}
		
		else{
			
		if(songtimer >= 0.0f)
		{  songtimer -= Time.deltaTime; }
		
		if(songtimer <= 0.0f)
		{ viewvideoadlabel.enabled = true; }
		
			
		}
		

		}

        else
		{rickshawinterior.alpha = 0.0f ;}
		
		// localEulerAngles.z lies between 0 and 360, so a roll past 30 degrees either way ends the
		// game: 45 or 300 fail, while 20 or 345 do not.
		if(rickshaw.transform.localEulerAngles.z > 30.0f)
		{
			if(rickshaw.transform.localEulerAngles.z < 330.0f)
			gameover=true;
		}
		
		// On Android the back button arrives as Escape.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
		quitgamepanel.GetComponent<TweenAlpha>().PlayForward();
		controlspanel.SetActive(false);
		dashboardpanel.SetActive(false);
		Time.timeScale=0.0f;
		
		}

		
		// Requires an exact match; the level completes once the count has matched the goal for 2
		// seconds of frames, as the timer only runs while it matches.
		if(passengercounters == passengergoal)
		{
			
			if(levelcompletiontimer>=0.0f)
		    {
			levelcompletiontimer -= Time.deltaTime;	
		    }
			
			if(levelcompletiontimer<=0.0f)
			{
				levelcompleted =true;		
			}
			
			
		}
		
		if(BusCollider.gameover)
		{
		  gameover=true;	
		}

        // The pause flag holds this step back, and once lets it run a single time, so each failed
        // scene adds exactly one to levelfailcounter.
        if(gameover && !pausegame)
        {
            if(!once)
            {
                levelfailcounter ++;

                // When the counter reaches exactly 3, shows the rewarded video label and an
                // interstitial, from AdMob when one is loaded and from StartApp otherwise.
                if (levelfailcounter == 3)
                {
                    rewardedvideolabel.enabled = true;

                    if (admob.Admob.Instance().isInterstitialReady())
                    {
                        admob.Admob.Instance().showInterstitial();
                        admob.Admob.Instance().loadInterstitial();
                        once = true;
                    }
                    else
                    {
                        StartApp.StartAppWrapper.showAd();
                        StartApp.StartAppWrapper.loadAd();
                        once = true;
                    }
                }

			// Freezes play and swaps the driving controls for the game over panel.
			Time.timeScale=0.0f;

		gameoverpanel.GetComponent<TweenAlpha>().PlayForward();
		controlspanel.SetActive(false);
		dashboardpanel.SetActive(false);
		once = true;
            }
        }
		
		
		
		// Runs every frame once set, so the panel tween and the unlock write repeat; the key
		// written is the next level's, and Level 10 writes none.
		if(levelcompleted)
		{
		
		levelcompletedpanel.GetComponent<TweenAlpha>().PlayForward();
		controlspanel.SetActive(false);
		dashboardpanel.SetActive(false);
		
		
		if(Application.loadedLevelName =="Level 1")
		 PlayerPrefs.SetInt("Level2",1);
		
		if(Application.loadedLevelName =="Level 2")
		PlayerPrefs.SetInt("Level3",1);
		
		if(Application.loadedLevelName =="Level 3")
		PlayerPrefs.SetInt("Level4",1);
		
		if(Application.loadedLevelName =="Level 4")
		PlayerPrefs.SetInt("Level5",1);
		
		if(Application.loadedLevelName =="Level 5")
		PlayerPrefs.SetInt("Level6",1);
		
		if(Application.loadedLevelName =="Level 6")
		PlayerPrefs.SetInt("Level7",1);
		
		if(Application.loadedLevelName =="Level 7")
		PlayerPrefs.SetInt("Level8",1);
		
		if(Application.loadedLevelName =="Level 8")
		PlayerPrefs.SetInt("Level9",1);
		
		if(Application.loadedLevelName =="Level 9")
		PlayerPrefs.SetInt("Level10",1);
		
			// After 0.5 more seconds, play freezes and one interstitial shows, unless the failure
			// path already set once in this scene.
			if(timerad>=0.0f)
		    {timerad -= Time.deltaTime;	}
			
			if(timerad<=0.0f)
			{
				Time.timeScale=0.0f;
				
			if(!once)
            {
                if(admob.Admob.Instance().isInterstitialReady())
                {
                admob.Admob.Instance().showInterstitial();
                admob.Admob.Instance().loadInterstitial();
                once=true;
                }
                else
                {
                StartApp.StartAppWrapper.showAd();
                StartApp.StartAppWrapper.loadAd();
                once=true;
                }
            }
			}	
		
		
		}
		
		
		

		
		
	}


    /// <summary>
    /// Both UI entry points request the same rewarded zone.
    /// </summary>
    public void ShowRewardedVideo()
    {
        ShowAD("rewardedVideoZone");
    }

    public void OnLabelClick()
    {
        ShowAD("rewardedVideoZone");
    }

    /// <summary>
    /// Shows the zone only when Unity Ads reports it ready; otherwise nothing happens and
    /// AdCallbackHandler is never called.
    /// </summary>
    public void ShowAD(string zone = "rewardedVideoZone")
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackHandler;
        if (Advertisement.IsReady(zone))
        {
            Advertisement.Show(zone, options);
        }
    }

    /// <summary>
    /// A finished video after the third failure unlocks the next level, resets the failure count
    /// and loads the next build index. Any other finished video unlocks FullSong for good and hides
    /// the offer label. Skipped and failed results are only logged.
    /// </summary>
    void AdCallbackHandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Ad Finished. Rewarding player...");
                if (levelfailcounter == 3)
                {
                    if (Application.loadedLevelName == "Level 1")
                        PlayerPrefs.SetInt("Level2", 1);

                    if (Application.loadedLevelName == "Level 2")
                        PlayerPrefs.SetInt("Level3", 1);

                    if (Application.loadedLevelName == "Level 3")
                        PlayerPrefs.SetInt("Level4", 1);

                    if (Application.loadedLevelName == "Level 4")
                        PlayerPrefs.SetInt("Level5", 1);

                    if (Application.loadedLevelName == "Level 5")
                        PlayerPrefs.SetInt("Level6", 1);

                    if (Application.loadedLevelName == "Level 6")
                        PlayerPrefs.SetInt("Level7", 1);

                    if (Application.loadedLevelName == "Level 7")
                        PlayerPrefs.SetInt("Level8", 1);

                    if (Application.loadedLevelName == "Level 8")
                        PlayerPrefs.SetInt("Level9", 1);

                    if (Application.loadedLevelName == "Level 9")
                        PlayerPrefs.SetInt("Level10", 1);


                    levelfailcounter = 0;
                    Application.LoadLevel(Application.loadedLevel + 1);

                }
                else
                {
                    PlayerPrefs.SetInt("FullSong", 1);
                    viewvideoadlabel.enabled = false;
                    viewvideoadlabel.alpha = 0.0f;
                }

                break;
            case ShowResult.Skipped:
                Debug.Log("Ad Skipped");
                break;
            case ShowResult.Failed:
                Debug.Log("Ad failed");
                break;
        }
    }

	
	
	/// <summary>
	/// Switching to the inner camera rearms the single song play and both label timers, and the
	/// label stays disabled until songtimer runs out in Update. Switching back hides the label.
	/// </summary>
	public void toggleCamera()
	{
		
		if(maincamera.activeInHierarchy)
		{
		
			songplayed=false;
			innercam.SetActive(true);
			maincamera.SetActive(false);
			
			labeltimer=10.0f;
			songtimer=16.0f;
			
			viewvideoadlabel.alpha=1.0f;
			viewvideoadlabel.enabled=false;
			
		}
		
		else
		{
			viewvideoadlabel.alpha=0.0f;
			innercam.SetActive(false);
			maincamera.SetActive(true);
		}
		
	}
	
	public void restartlevelbutton()
	{
		 Application.LoadLevel(Application.loadedLevel);
	}
	
	/// <summary>
	/// Stores 0 in LoadingScreen.leveltoload before loading build index 1, so a LoadingScreen
	/// starting there then loads scene 0.
	/// </summary>
	public void MainMenuButton()
	{
		LoadingScreen.leveltoload=0;
		Application.LoadLevel(1);
	}
	
	/// <summary>
	/// Shows an ad from the first available source (Heyzap, then Unity Ads, then StartApp), then
	/// freezes play behind the pause panel; pausegame holds back the game-over step until
	/// ResumeGameButton.
	/// </summary>
	public void PauseGameButton()
	{
		
		if(Heyzap.HZInterstitialAd.IsAvailable())
        {
			Heyzap.HZInterstitialAd.Show();
            Heyzap.HZInterstitialAd.Fetch();
		}
		else if(Advertisement.IsReady())
		{
		 Advertisement.Show();
		}
		
		else
		{
		StartApp.StartAppWrapper.showAd();
        StartApp.StartAppWrapper.loadAd();
		}
		
		pausegame = true;
		
		pausegamepanel.GetComponent<TweenAlpha>().PlayForward();
		Time.timeScale=0.0f;
		controlspanel.SetActive(false);
		dashboardpanel.SetActive(false);
	}
	
    public void ResumeGameButton()
    {
		pausegame=false;
		pausegamepanel.GetComponent<TweenAlpha>().PlayReverse();
		Time.timeScale=1.0f;
		controlspanel.SetActive(true);
		dashboardpanel.SetActive(true);
	}
	
	/// <summary>
	/// Loads build index 0, the same index that MainMenuButton reaches through LoadingScreen.
	/// </summary>
	public void NextLevelButton()
	{
		Application.LoadLevel(0);
	}
	
	public void QuitGameYes()
	{
		Application.Quit();
	}
	
	/// <summary>
	/// Undoes the freeze and panel change made by the Escape key in Update.
	/// </summary>
	public void QuitGameNo()
	{
		Time.timeScale=1.0f;
		quitgamepanel.GetComponent<TweenAlpha>().PlayReverse();
		controlspanel.SetActive(true);
		dashboardpanel.SetActive(true);
		
	}
	
	
	/// <summary>
	/// Freezes play until SelectTiltControls or SelectButtonControls restores timeScale and the
	/// controls.
	/// </summary>
	public void controlsselectionbutton()
	{
		controlspanel.SetActive(false);
		dashboardpanel.SetActive(false);
		controlsselectionpanel.alpha=1.0f;
		Time.timeScale= 0.0f;
	}
	
	/// <summary>
	/// Both control choices clear steeringWheelControl, and only this one turns on the
	/// accelerometer flag.
	/// </summary>
	public void SelectTiltControls()
	{
		Time.timeScale= 1.0f;
		
		controlspanel.SetActive(true);
		dashboardpanel.SetActive(true);
		controlsselectionpanel.alpha=0.0f;
		
		useAccelerometerForSteer= true;
		steeringWheelControl=false;
	}
	
	public void SelectButtonControls()
	{
		Time.timeScale= 1.0f;
		
		controlspanel.SetActive(true);
		dashboardpanel.SetActive(true);
		controlsselectionpanel.alpha=0.0f;
		
		steeringWheelControl=false;
		useAccelerometerForSteer= false;
	}
	
	/// <summary>
	/// Each SelectLevelN loads build index N+1 only if its unlock key holds 1; PlayerPrefs.GetInt
	/// returns 0 for a key never set, so a locked level does nothing.
	/// </summary>
	public void SelectLevel2()
	{
		if(PlayerPrefs.GetInt("Level2") ==1)
		{
			Application.LoadLevel(3);
		}
	}
	
	public void SelectLevel3()
	{
		if(PlayerPrefs.GetInt("Level3") ==1)
		{
		Application.LoadLevel(4);
		}
	}
	
	public void SelectLevel4()
	{
		if(PlayerPrefs.GetInt("Level4") ==1)
		{
		Application.LoadLevel(5);
		}
	}
	
	public void SelectLevel5()
	{
		if(PlayerPrefs.GetInt("Level5") ==1)
		{
		Application.LoadLevel(6);
		}
	}
	
	public void SelectLevel6()
	{
		if(PlayerPrefs.GetInt("Level6") ==1)
		{
		Application.LoadLevel(7);
		}
	}
	
	public void SelectLevel7()
	{
		if(PlayerPrefs.GetInt("Level7") ==1)
		{
		Application.LoadLevel(8);
		}
	}
	
	public void SelectLevel8()
	{
		if(PlayerPrefs.GetInt("Level8") ==1)
		{
		Application.LoadLevel(9);
		}
	}
	
	public void SelectLevel9()
	{
		if(PlayerPrefs.GetInt("Level9") ==1)
		{
		Application.LoadLevel(10);
		}
	}
	
	public void SelectLevel10()
	{
		if(PlayerPrefs.GetInt("Level10") ==1)
		{
		Application.LoadLevel(11);
		}
	}
	
	
	

}
