// Stand-in for the StartApp SDK: no ads are loaded or shown; each call prints one line.
using System;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void init()
		{
			Console.WriteLine("StartApp init");
		}

		public static void loadAd()
		{
			Console.WriteLine("StartApp load ad");
		}

		public static void showAd()
		{
			Console.WriteLine("StartApp show ad");
		}

		public static void showSplash()
		{
			Console.WriteLine("StartApp show splash");
		}
	}
}
