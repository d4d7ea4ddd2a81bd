// Stands in for Prime31's Google Play purchase record (GooglePurchase).
public class GooglePurchase
{
	public string productId;
	public string originalJson;
	public string signature;
}
