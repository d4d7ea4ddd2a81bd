// Stands in for the Upsight ads SDK: it prints what it is asked.
using UnityEngine;

public static class Upsight
{
	public static void init(string appToken, string appSecret, object options)
	{
		Debug.Log("[upsight] init");
	}

	public static void requestAppOpen()
	{
		Debug.Log("[upsight] requestAppOpen");
	}

	public static void sendContentRequest(string placement, bool showsOverlayImmediately, bool shouldAnimate, object dimensions)
	{
		Debug.Log("[upsight] sendContentRequest " + placement);
	}
}
