/*
 * Drives the shop screen. It shows the coins or the cash panel depending on Constants.CashSelected
 * and slides the screen into view. While the screen is enabled it listens to InAppHandler events,
 * so the balances refresh after each credited purchase and AdMob is hidden once ads are removed.
 */
using UnityEngine;


public class InAppScreenHandler : MonoBehaviour {

	public TextMesh coinCurrency;
	public TextMesh cashCurrency;

	public GameObject CoinsPanel;
	public GameObject CashPanel;

	// Use this for initialization
	void Start () {
		// InAppHandler's static flag makes this a no-op if the handler was already initialized.
		InAppHandler.initialize();
		reloadCash ();
	}
	
	void OnEnable () {

		Debug.Log (Constants.CashSelected);
		if (Constants.CashSelected) {

			CashPanel.SetActive(true);
			CoinsPanel.SetActive(false);
		} else {
			CoinsPanel.SetActive(true);
			CashPanel.SetActive(false);
		}

		LeanTween.moveLocalY (this.gameObject, 20f, 1f).setEase (LeanTweenType.easeInBack);
		// Subscribed only while enabled and removed in OnDisable, so a hidden shop never reacts to
		// purchases.
		InAppHandler.AdStatusRecieved+=AdStatus;
		InAppHandler.CashPurchased+=updateCash;
	}
	void OnDisable (){
		InAppHandler.AdStatusRecieved-=AdStatus;
		InAppHandler.CashPurchased-=updateCash;
	}
	void updateCash(int c){
		print("Coins bought"+c);
		reloadCash ();
	}
	void reloadCash(){

		coinCurrency.text = string.Empty + Constants.getPlayerCoins ();
		cashCurrency.text = string.Empty + Constants.getPlayerCash ();

	
	}
	void AdStatus(bool status){
		print ("Ad Status = " + status);

		// A false status changes nothing here. Only a confirmed removal stores the preference and
		// hides the banner.
		if (status) {

			PreferenceManager.AdsRemoved=true;
			AdManager.hideAdmob();

		}
	}



	void removeAdsSelected(){
		InAppHandler.Purchase_AdRemoval ();
	}
	void restoreSelected(){
		InAppHandler.RestorePurchases ();
	}
	void RemoveAds(){
		
	}

	public void OnClosePressed(){
		LeanTween.moveLocalY (this.gameObject, 500, 1f).setEase (LeanTweenType.easeSpring);
		this.gameObject.SetActive (false);
		AdManager.showAdmob ();
	}

}
