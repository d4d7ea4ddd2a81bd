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
// As from the Android side, each answer arrives on a later frame.
public class UnpaidBilling : IGoogleBilling
{
	public void init(string publicKey)
	{
		BillingAnswers.Later(() => GoogleIABManager.RaiseBillingSupported());
	}

	public void queryInventory(string[] skus)
	{
		BillingAnswers.Later(() => GoogleIABManager.RaiseQueryInventorySucceeded(new System.Collections.Generic.List<GooglePurchase>(), new System.Collections.Generic.List<GoogleSkuInfo>()));
	}

	public void consumeProduct(string sku)
	{
		BillingAnswers.Later(() => GoogleIABManager.RaiseConsumePurchaseFailed("Item not owned: " + sku));
	}

	public void purchaseProduct(string sku)
	{
		BillingAnswers.Later(() => GoogleIABManager.RaisePurchaseFailed("User canceled", 1));
	}
}

// A hidden object that outlives scene loads and raises the queued billing answers on its next Update.
public class BillingAnswers : MonoBehaviour
{
	static BillingAnswers driver;
	readonly System.Collections.Generic.Queue<System.Action> answers = new System.Collections.Generic.Queue<System.Action>();

	public static void Later(System.Action answer)
	{
		if (driver == null)
		{
			GameObject go = new GameObject("BillingAnswers");
			DontDestroyOnLoad(go);
			driver = go.AddComponent<BillingAnswers>();
		}
		driver.answers.Enqueue(answer);
	}

	void Update()
	{
		for (int n = answers.Count; n > 0; n--)
			answers.Dequeue()();
	}
}
