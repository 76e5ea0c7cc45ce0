// Stand-in for the Android in-app billing plugin: the store answers unpaid. Every purchase fails and
// a restore finds nothing; only a test's own call of purchaseSucceeded reports the last one paid.
using System;
using UnityEngine;

public static class IABAndroid
{
	internal static string lastProduct;

	public static void init(string publicKey)
	{
		lastProduct = null;
		Engine.Print("[store] init");
	}

	public static void purchaseProduct(string productId)
	{
		lastProduct = productId;
		Engine.Print("[store] purchase " + productId + ": not paid");
		IABAndroidManager.purchaseFailed(productId);
	}

	public static void restoreTransactions()
	{
		Engine.Print("[store] restore: no purchases found");
	}
}

public static class IABAndroidManager
{
	public static event Action<string, string> purchaseSucceededEvent;
	public static event Action<string, string> purchaseFailedEvent;

	internal static void purchaseFailed(string productId)
	{
		if (purchaseFailedEvent != null)
			purchaseFailedEvent(productId, "not paid");
	}

	// For tests only: the store reports the last purchase asked for as paid after all.
	public static void purchaseSucceeded()
	{
		string productId = IABAndroid.lastProduct;
		IABAndroid.lastProduct = null;
		Engine.Print(productId == null ? "[store] no purchase was asked for" : "[store] paid " + productId);
		if (productId != null && purchaseSucceededEvent != null)
			purchaseSucceededEvent(productId, string.Empty);
	}
}
