// Stand-in for the Heyzap SDK: no ads are fetched or shown; each call that starts, fetches or shows
// prints one line.
using System;

namespace Heyzap
{
	public static class HeyzapAds
	{
		internal static bool started;

		// Without a publisher id the SDK does not start.
		public static void Start(string publisherId, int options)
		{
			started = !string.IsNullOrEmpty(publisherId);
			Console.WriteLine("Heyzap start " + publisherId);
		}
	}

	public static class HZInterstitialAd
	{
		static bool available;

		public static void Fetch()
		{
			available = HeyzapAds.started;
			Console.WriteLine("Heyzap fetch interstitial");
		}

		public static bool IsAvailable()
		{
			return available;
		}

		public static void Show()
		{
			available = false;
			Console.WriteLine("Heyzap show interstitial");
		}
	}
}
