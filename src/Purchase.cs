/// <summary>
/// Public fields for one purchase: order, package, product, state, time, token and payload.
/// </summary>
public class Purchase
{
	public string developerPayload;

	public string orderId;

	public string packageName;

	public string productId;

	public int purchaseState;

	public long purchaseTime;

	public string purchaseToken;
}
