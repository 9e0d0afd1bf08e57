// Stand-in for the Vungle SDK: nothing is loaded; each call prints one line.
using System;

public static class Vungle
{
	public static void init(string appId, string[] placementIds)
	{
		Console.WriteLine("Vungle init " + appId + " " + string.Join(",", placementIds));
	}

	public static void loadAd(string placementId)
	{
		Console.WriteLine("Vungle load ad " + placementId);
	}
}
