using UnityEngine;

public class UpsightAdmanager : MonoBehaviour {

	public string androidAppToken;
	public string androidAppSecret;
	public string iosAppToken;
	public string iosAppSecret;
	// Use this for initialization
	void Start () {
		GameObject.DontDestroyOnLoad (this.gameObject);

		Upsight.init(androidAppToken, androidAppSecret, null);
		
		// We recommend requesting app open content ealier in the life cycle of your game/app in order to give time for our SDK
		// to sync with our servers and prepare content.
		Upsight.requestAppOpen();
	
	}
	
	public void SendContentRequest(string placement) {
		Upsight.sendContentRequest(placement, true, true, null);
		Debug.Log ("+++++++++++++++++++++++++++++++++++++ showing UpSight Placement : " + placement);
	}
	
	void OnApplicationPause(bool pauseStatus) {
		if (!pauseStatus) {
			Upsight.requestAppOpen();
		}
	}
}
