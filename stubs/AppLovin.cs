// Stand-in for the AppLovin SDK: nothing is loaded; each call prints one line.
using System;

public static class AppLovin
{
	public static void SetSdkKey(string sdkKey)
	{
		Console.WriteLine("AppLovin key " + sdkKey);
	}

	public static void InitializeSdk()
	{
		Console.WriteLine("AppLovin init");
	}

	public static void PreloadInterstitial()
	{
		Console.WriteLine("AppLovin preload interstitial");
	}
}
