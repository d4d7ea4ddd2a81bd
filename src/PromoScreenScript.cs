/*
 * Runs a timed discount offer for the weapon in Constants.discountedWeaponInfo. Start skips when
 * there is no offer or the gun is already unlocked. If a promo is pending, it shows the offer and
 * stores an end time, or it shows a second dialogue once the promo has been shown twice. Whenever
 * an end time is stored and still ahead, a countdown button runs until zero, and pressing it shows
 * the offer again. The dialogue methods move tweened panels and append steps to
 * Constants.EventFlowString before reporting it. Buying either opens the store or calls the server
 * with in-app fallbacks.
 */
using UnityEngine;
using System.Collections;

public class PromoScreenScript : MonoBehaviour {

	public const int PROMO_DURATION_HOURS =  1;

	public AnimateTweenUsingPositionArray self;
	public AnimateTweenUsingPositionArray confirmDialogue;
	public AnimateTweenUsingPositionArray promo2Dialouge;
	public MainMenu mainmenu;
	public NewStoreScript store;
	public TextMesh orignalCost;
	public TextMesh newCost;
	public TextMesh name;
	public TextMesh clip;
	public TextMesh stablitiy;
	public TextMesh damage;
	public TextMesh zoom;
	public GameObject ModelGun;
	public GameObject promoButton;
	public GameObject label;
	/// <summary>
	/// Seconds left in the offer, overwritten from the stored end time before the countdown starts.
	/// </summary>
	private int promoTimer = 43200;
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForFixedUpdate();
		StartInit();
	}
	
	private void StartInit()
	{
		if(Constants.discountedWeaponInfo == null) return;
		// Weapon ids are 1-based and gun indices 0-based, hence the minus one throughout.
		if(Constants.getIsGunUnLocked((int )Constants.discountedWeaponInfo.id - 1)) return;
		if (Constants.hasPlayedWithPromo && Constants.shouldShowPromoWeapon) {
			// Both flags are cleared, so this branch runs once per time they are set.
			Constants.hasPlayedWithPromo = false;
			Constants.shouldShowPromoWeapon = false;

			orignalCost.text = Constants.discountedWeaponInfo.buyingAmount.ToString ();
			newCost.text = Constants.discountedWeaponInfo.discountedbuyingAmount.ToString ();
			name.text = Constants.discountedWeaponInfo.name;
			UpdateGunsStats ((int )Constants.discountedWeaponInfo.id - 1);
			Constants.shoulShowSuggestionScreen = false;
			mainmenu.SetIgnoreInput (true);
			if (PreferenceManager.getIsPromoShownTwice ()) {
				mainmenu.SetIgnoreInput (true);
				Constants.AppendIfContainsAndLog(ref Constants.EventFlowString, ":BuyDialogue", "FreeDialogue");
				promo2Dialouge.MoveToPostion (0);
				// MinValue means no end time was ever stored, so there is no countdown to resume.
				if (PreferenceManager.getPromoTimer () == System.DateTime.MinValue) {
					return;
				}
				// Remaining seconds until the stored end time; for example, an end 40 minutes away
				// gives 2400.
				promoTimer = (int )(PreferenceManager.getPromoTimer () - System.DateTime.Now).TotalSeconds;
				if (promoTimer > 0) {
					promoButton.GetComponent<tk2dButton>().targetObject = this.gameObject;
					promoButton.SetActive (true);
					label.SetActive (true);
					StartCoroutine ("timer");
				}
				return;
			} else {
				Show ();
				// Opens a window of PROMO_DURATION_HOURS, one hour or 3600 s, which later starts
				// read back.
				System.DateTime timer = System.DateTime.Now.AddHours (PROMO_DURATION_HOURS);
				PreferenceManager.setPromoTimer (timer);
			}
		} 
		if (PreferenceManager.getPromoTimer () == System.DateTime.MinValue) {
						return;
				}
		promoTimer = (int )(PreferenceManager.getPromoTimer () - System.DateTime.Now).TotalSeconds;
		if (promoTimer > 0) {
			promoButton.GetComponent<tk2dButton>().targetObject = this.gameObject;
			promoButton.SetActive (true);
			label.SetActive (true);
			StartCoroutine ("timer");
		}
		// Reached only when none of the early returns above was taken, including the
		// second-dialogue branch.
		Sniper3DLevelManager levelManager = GameObject.FindObjectOfType<Sniper3DLevelManager>();
		levelManager.AvoidLockedLevelShow();
		levelManager.ScrollToCurrent ();
	}

	IEnumerator timer()
	{
		while(true) {
			yield return new WaitForSeconds(1);
			// Counts down locally each second instead of rereading the stored end time.
			promoTimer--;
			int t = promoTimer;
			int hours = t / 3600;
			t %= 3600;
			int min = t / 60;
			int sec = t % 60;
			// The label shows minutes and seconds; for example, 2400 s left gives min 40 and sec
			// 0, shown as "40:00".
			promoButton.GetComponentInChildren<TextMesh>().text = min.ToString("D2") + ":" + sec.ToString("D2");
			if (promoTimer <= 0) {
				promoButton.SetActive(false);
				label.SetActive(false);
				break;
			}

		}
	}
	public void PromoButtonPressed()
	{
		orignalCost.text = Constants.discountedWeaponInfo.buyingAmount.ToString () ;
		newCost.text = Constants.discountedWeaponInfo.discountedbuyingAmount.ToString() ;
		name.text = Constants.discountedWeaponInfo.name;
		UpdateGunsStats ((int )Constants.discountedWeaponInfo.id - 1);
		// The bool overload returns to the offer without logging a cancel step.
		ConfirmDontHide (true);
		Show ();
	}
	public void Show()
	{
		mainmenu.SetIgnoreInput (true);
		// If the flow already recorded the free dialogue, the promo step is appended; otherwise
		// the flow string restarts with it.
		if(Constants.EventFlowString.Contains("FreeDialogue"))
		{
			Constants.EventFlowString = Constants.EventFlowString + 
				":Promo:GoldGun" + Constants.discountedWeaponInfo.discountedbuyingAmount.ToString();
		}
		else
		{
			Constants.EventFlowString = "Promo:GoldGun" + Constants.discountedWeaponInfo.discountedbuyingAmount.ToString();
		}
		Constants.ReportEventFlowString();
		self.MoveToPostion(0);
	}
	public void Hide()
	{
		// Hide hides the gun and brings up the confirm dialogue; ConfirmHide or ConfirmDontHide
		// then closes the promo or returns to it.
		ModelGun.SetActive(false);
		confirmDialogue.MoveToPostion(0);
		Constants.EventFlowString += ":Close";
		Constants.ReportEventFlowString();
	}
	public void ConfirmHide()
	{
		self.MoveToPostion(1);
		PreferenceManager.setIsPromoShown ();
		Constants.EventFlowString += ":ConfirmClose";
		Constants.ReportEventFlowString();
		mainmenu.SetIgnoreInput (false);
	}
	/// <summary>
	/// Used by the purchase paths: it runs the same closing steps without event logging.
	/// </summary>
	public void ConfirmHide(bool fromPurchase)
	{
		self.MoveToPostion(1);
		PreferenceManager.setIsPromoShown ();
		mainmenu.SetIgnoreInput (false);
	}
	public void ConfirmDontHide()
	{
		Constants.EventFlowString += ":CancelClose";
		Constants.ReportEventFlowString();
		// The gun model comes back only after the dialogue finishes moving, through the callback.
		confirmDialogue.MoveToPostion(1, false, 0f, ()=>ModelGun.SetActive(true));
	}
	public void ConfirmDontHide(bool noLog)
	{
		confirmDialogue.MoveToPostion (1, false, 0f, () => ModelGun.SetActive (true));
	}
	void OnBuyPressed()
	{
		// Switches the menu to the store view for the promo gun, then closes the promo.
		mainmenu.BackButton.MoveToPostion(0, false, 1f);
		mainmenu.BG.MoveToPostion(0, false, 0.25f);
		mainmenu.MainMenuBottomBar.MoveToPostion(1, false, 0f);
		store.OnMachineGun((int)Constants.discountedWeaponInfo.id - 1);
		ConfirmHide(true);
	}
	public void OnBuyPressed_Old()
	{
		Constants.EventFlowString += ":Buy";
		Constants.ReportEventFlowString();
		int gunMoveCounter = (int)Constants.discountedWeaponInfo.id - 1;
		// The connecting screen is shown after the request is issued and hidden at the end of the
		// callback, whatever the response code.
		ServerCallHandler.BuyWeapon(this, gunMoveCounter + 1, 1, (code, msg, itemID) =>
		                            {
			switch (code)
			{
			case ServerConstants.ResponceStatusCodes.Success:
				// On success the unlock is recorded both in the loaded gun data and in Constants,
				// and the discounted amount is taken with decrementPlayerCoins.
				LoadGunData.Instance.GunDataList[gunMoveCounter].isUnlocked = true;
				Constants.setIsGunUnLocked(gunMoveCounter, true);
				Constants.decrementPlayerCoins((int)Constants.discountedWeaponInfo.discountedbuyingAmount);
				mainmenu.reloadCash();
				store.PlayGunBuySound();
				ConfirmHide(true);
				promoButton.SetActive(false);
				label.SetActive(false);
				store.ButtonBuyGun.SetActive(false);
				store.ButtonquipGun.SetActive(true);
				StopCoroutine ("timer");
				Constants.EventFlowString += ":Success";
				Constants.ReportEventFlowString();
				break;
			case ServerConstants.ResponceStatusCodes.StoreNotEnoughCash:
				// ShowInapp preselects an offer and registers this action, which opens the IAP
				// screen and the store path when the in-app flow is cancelled.
				ShowInapp(()=>
				          {
					mainmenu.isIAPView = true;
					Constants.CashSelected = true;
					store.IAPScreen.MoveToPostion(0, false, 0f, ()=>store.IAPScreen.SendMessage("onGetCash"));
					OnBuyPressed();
				});
				break;
			case ServerConstants.ResponceStatusCodes.StoreNotEnoughGold:
				ShowInapp(()=>
				          {
					mainmenu.isIAPView = true;
					Constants.CashSelected = false;
					store.IAPScreen.MoveToPostion(0, false, 0f, ()=>store.IAPScreen.SendMessage("onGetCoins"));
					OnBuyPressed();
				});
				break;
			default:
				// Other codes show the server message, and closing the error screen opens the
				// store path.
				mainmenu.errorScreen.ShowErrorScreen(msg, ()=>OnBuyPressed());
				break;
			}
			mainmenu.HideConnectingScreen();
		});
		mainmenu.ShowConnectingScreen("Purchasing");
	}

	void UpdateGunsStats(int index)
	{
		stablitiy.text = PreferenceManager.getAirGunStability (index).ToString () + "%";
		zoom.text = PreferenceManager.getAirGunZoom (index).ToString ();
		damage.text = PreferenceManager.getAirGunDamage (index).ToString ();
		clip.text = PreferenceManager.getAirGunCapacity (index).ToString ();
	}

	void ShowInapp(System.Action openInapp)
	{
		int gunMoveCounter = (int)Constants.discountedWeaponInfo.id - 1;
		int price = LoadGunData.Instance.GunDataList[gunMoveCounter].price;
		// Currency 2 counts as gold; any other value counts as cash.
		bool isGold = LoadGunData.Instance.GunDataList[gunMoveCounter].currency == 2;
		if(isGold)
		{
			Constants.CashSelected = false;
			for(int i = 0; i < InAppHandler.GoldQuantities.Length; i++)
			{
				// Picks the first offer that lifts the balance to the price. For example, with 100
				// coins, quantities 50 and 500 and price 400, index 1 is chosen. If no offer is
				// enough, nothing is sent.
				if(Constants.getPlayerCoins() + InAppHandler.GoldQuantities[i] >= price)
				{
					store.IAPScreen.SendMessage("GoldOfferSelected", i);
					break;
				}
			}
		}
		else
		{
			Constants.CashSelected = true;
			for(int i = 0; i < InAppHandler.CashQuantities.Length; i++)
			{
				if(Constants.getPlayerCash() + InAppHandler.CashQuantities[i] >= price)
				{
					store.IAPScreen.SendMessage("CashOfferSelected", i);
					break;
				}
			}
		}
		// The action runs each time InAppCanceled is raised, and each call here adds another
		// handler.
		InAppHandler.InAppCanceled += () =>
		{
			openInapp();
		};
	}
	void CheckoutButtonPressed()
	{
		// Closes the second dialogue and shows the main offer.
		promo2Dialouge.MoveToPostion (1);
		Show ();
	}
}
