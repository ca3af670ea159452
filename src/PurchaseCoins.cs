using UnityEngine;

/// <summary>
/// Billing event handlers: a bought product is saved as owned under its own id.
/// </summary>
public static class PurchaseCoins
{
	public static void OnPurchase (string productId)
	{
		PlayerPrefs.SetInt(productId, 1);
	}

	public static void OnCancel (string productId)
	{
		MonoBehaviour.print("Purchase cancelled: " + productId);
	}

	public static void OnFail (string error)
	{
		MonoBehaviour.print("Purchase failed: " + error);
	}

	public static void BillingFailed (bool supported)
	{
		if (!supported)
			MonoBehaviour.print("Billing is not supported on this device");
	}
}
