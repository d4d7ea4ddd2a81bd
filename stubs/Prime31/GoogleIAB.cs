// Stands in for Prime31's Google Play billing plugin (GoogleIAB): it answers unpaid; only tests may swap in other billing.
using UnityEngine;

// The four billing calls; GoogleIAB hands each one to GoogleIAB.Billing.
public interface IGoogleBilling
{
	void init(string publicKey);
	void queryInventory(string[] skus);
	void consumeProduct(string sku);
	void purchaseProduct(string sku);
}

public static class GoogleIAB
{
	public static IGoogleBilling Billing = new UnpaidBilling();

	public static void init(string publicKey)
	{
		Debug.Log("[billing] init");
		Billing.init(publicKey);
	}

	public static void queryInventory(string[] skus)
	{
		Debug.Log("[billing] queryInventory " + string.Join(",", skus));
		Billing.queryInventory(skus);
	}

	public static void consumeProduct(string sku)
	{
		Debug.Log("[billing] consumeProduct " + sku);
		Billing.consumeProduct(sku);
	}

	public static void purchaseProduct(string sku)
	{
		Debug.Log("[billing] purchaseProduct " + sku);
		Billing.purchaseProduct(sku);
	}
}

// Billing is supported, nothing is owned, every purchase is cancelled and nothing can be consumed.
public class UnpaidBilling : IGoogleBilling
{
	public void init(string publicKey)
	{
		GoogleIABManager.RaiseBillingSupported();
	}

	public void queryInventory(string[] skus)
	{
		GoogleIABManager.RaiseQueryInventorySucceeded(new System.Collections.Generic.List<GooglePurchase>(), new System.Collections.Generic.List<GoogleSkuInfo>());
	}

	public void consumeProduct(string sku)
	{
		GoogleIABManager.RaiseConsumePurchaseFailed("Item not owned: " + sku);
	}

	public void purchaseProduct(string sku)
	{
		GoogleIABManager.RaisePurchaseFailed("User canceled", 1);
	}
}
