// Stand-in for the AdMob plugin: no ads are fetched or shown; each call that starts, loads or shows
// prints one line.
using System;

namespace admob
{
	public enum AdSize
	{
		Banner
	}

	public enum AdPosition
	{
		TOP_RIGHT
	}

	public class Admob
	{
		static Admob instance = new Admob();
		bool started;
		bool ready;

		public static Admob Instance()
		{
			return instance;
		}

		// Without an interstitial id nothing can be loaded.
		public void initAdmob(string bannerId, string interstitialId)
		{
			started = !string.IsNullOrEmpty(interstitialId);
			Console.WriteLine("AdMob init " + bannerId + " " + interstitialId);
		}

		public void loadInterstitial()
		{
			ready = started;
			Console.WriteLine("AdMob load interstitial");
		}

		public bool isInterstitialReady()
		{
			return ready;
		}

		public void showInterstitial()
		{
			ready = false;
			Console.WriteLine("AdMob show interstitial");
		}

		public void showBannerRelative(AdSize size, AdPosition position, int margin, string name)
		{
			Console.WriteLine("AdMob show banner " + name + " " + position);
		}
	}
}
