// Stand-in for the ad, share and StartApp plug-ins, which can't be had here: each call writes one
// console line naming what would be shown or shared, and StartApp never takes the back press.
using System;

public static class ShowAds
{
	public static void ShowStartApp () { Console.WriteLine ("ad: StartApp"); }

	public static void ShowInterstitial () { Console.WriteLine ("ad: interstitial"); }

	public static void ShowUnityadd () { Console.WriteLine ("ad: Unity"); }

	public static void ShowHeyzapp () { Console.WriteLine ("ad: Heyzap"); }
}

public static class SocialNetworks
{
	public static void ShareURL (string text, string url) { Console.WriteLine ("share: " + text + " " + url); }
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void loadAd () { Console.WriteLine ("ad: StartApp loaded"); }

		/// <summary>No ad takes the back press here.</summary>
		public static bool onBackPressed (string gameObjectName)
		{
			Console.WriteLine ("StartApp back press from " + gameObjectName + ": not taken");
			return false;
		}
	}
}
