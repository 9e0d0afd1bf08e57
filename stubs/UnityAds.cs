// Stand-in for the Unity Ads SDK: no video plays; each call that starts or shows prints one line,
// and a shown video reports itself watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		// Without a game id the SDK does not start.
		public static void Initialize(string gameId)
		{
			initialized = !string.IsNullOrEmpty(gameId);
			Console.WriteLine("Unity Ads init " + gameId);
		}

		public static bool IsReady(string zone = null)
		{
			return initialized;
		}

		public static void Show(string zone = null, ShowOptions options = null)
		{
			Console.WriteLine("Unity Ads show " + zone);
			if (options != null)
			{
				options.resultCallback(ShowResult.Finished);
			}
		}
	}
}
