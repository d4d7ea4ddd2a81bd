// Stands in for Prime31's Google Play billing event hub (GoogleIABManager): the billing answers arrive through these events.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Prime31's GoogleIABManager is a MonoBehaviour that the Android plugin sends JSON messages to,
/// and it parses them before raising these events; this stub is a static class whose events fire
/// only when its Raise methods are called.
/// </summary>
public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	public static void RaiseBillingSupported()
	{
		if (billingSupportedEvent != null) billingSupportedEvent();
	}

	public static void RaiseBillingNotSupported(string error)
	{
		Debug.Log("[billing] not supported: " + error);
		if (billingNotSupportedEvent != null) billingNotSupportedEvent(error);
	}

	public static void RaiseQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		Debug.Log("[billing] inventory: " + purchases.Count + " owned");
		if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus);
	}

	public static void RaiseQueryInventoryFailed(string error)
	{
		Debug.Log("[billing] inventory failed: " + error);
		if (queryInventoryFailedEvent != null) queryInventoryFailedEvent(error);
	}

	public static void RaisePurchaseCompleteAwaitingVerification(string purchaseData, string signature)
	{
		if (purchaseCompleteAwaitingVerificationEvent != null) purchaseCompleteAwaitingVerificationEvent(purchaseData, signature);
	}

	public static void RaisePurchaseSucceeded(GooglePurchase purchase)
	{
		if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
	}

	public static void RaisePurchaseFailed(string error, int response)
	{
		Debug.Log("[billing] purchase failed: " + error);
		if (purchaseFailedEvent != null) purchaseFailedEvent(error, response);
	}

	public static void RaiseConsumePurchaseSucceeded(GooglePurchase purchase)
	{
		if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase);
	}

	public static void RaiseConsumePurchaseFailed(string error)
	{
		Debug.Log("[billing] consume failed: " + error);
		if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error);
	}
}
