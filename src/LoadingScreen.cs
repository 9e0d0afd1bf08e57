/*
 * Resets time, shows an AdMob interstitial when one is loaded plus a top-right banner, then after
 * 4 seconds loads the build index held in the static leveltoload, which MainMenuButton sets to 0.
 */
using UnityEngine;
using admob;

public class LoadingScreen : MonoBehaviour {
	
	public static int leveltoload=1;

	private float timer=4.0f;
	// Use this for initialization
	void Start () {
		
		Time.timeScale=1.0f;
        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
            admob.Admob.Instance().loadInterstitial();
        }
		admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT, 0,"defaultBanner");
		
	}
	
	// Update is called once per frame
	void Update () {
	
		   if(timer>=0.0f)
		   {timer-=Time.deltaTime;}
			
	       if(timer<=0.0f)
		   {Application.LoadLevel(leveltoload);}
			
		
	}
}
