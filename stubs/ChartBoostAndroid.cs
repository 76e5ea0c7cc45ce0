// Stand-in for the Android ad plugin: no ad is shown, each call is printed, and a "more apps" page
// that is shown is closed at once.
using System;
using UnityEngine;

public static class ChartBoostAndroid
{
	public static void init(string appId, string appSignature)
	{
		Engine.Print("[ads] init");
	}

	public static void cacheInterstitial(string location)
	{
		Engine.Print("[ads] cache interstitial");
	}

	public static void showInterstitial(string location)
	{
		Engine.Print("[ads] show interstitial");
	}

	public static void cacheMoreApps()
	{
		Engine.Print("[ads] cache more apps");
	}

	public static void showMoreApps()
	{
		Engine.Print("[ads] show more apps, closed");
		ChartBoostAndroidManager.didFinishMoreApps();
	}
}

public static class ChartBoostAndroidManager
{
	public static event Action<string> didFinishMoreAppsEvent;

	internal static void didFinishMoreApps()
	{
		if (didFinishMoreAppsEvent != null)
			didFinishMoreAppsEvent(string.Empty);
	}
}
