// Stands in for Prime31's Google Play product details (GoogleSkuInfo).
public class GoogleSkuInfo
{
	public string productId;
	public string price;
}
