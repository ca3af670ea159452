// Stand-in for the Android in-app billing plug-in (IABAndroid, IABAndroidManager). No store can be had:
// every purchase ends cancelled and a restore restores nothing.
using System;
using UnityEngine;

public static class IABAndroid
{
	public static void init (string publicKey)
	{
		Engine.Report("billing init");
	}

	public static void purchaseProduct (string productId)
	{
		Engine.Report("billing purchaseProduct " + productId);
		if (IABAndroidManager.purchaseCancelledEvent != null)
			IABAndroidManager.purchaseCancelledEvent(productId);
	}

	public static void restoreTransactions ()
	{
		Engine.Report("billing restoreTransactions");
	}
}

public static class IABAndroidManager
{
	public static Action<bool> billingSupportedEvent;
	public static Action<string> purchaseSucceededEvent, purchaseCancelledEvent, purchaseFailedEvent, confirmationFailedEvent;
}
