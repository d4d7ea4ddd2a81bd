/*
 * Runs the gun store screen. Selecting a gun by a one-based id stores its zero-based index in
 * gunMoveCounter, fills the stat bars, sets the buy, equip and level-needed widgets, and swaps the
 * visible model through a tween callback. Buying compares the gun's price with gold or cash,
 * deducts it and marks the weapon purchased, or opens the in-app purchase screen when the balance
 * is short. gunMoveCounter is the shared state that the status, purchase, select and price code
 * all read, so a gun must be selected before buying or equipping. Steps of a buy-gun tutorial are
 * triggered along the way until its persisted flag is set.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class NewStoreScript : MonoBehaviour
{
	/// <summary>
	/// Static, so it outlives this component: ForceStore acts at most once while the application
	/// runs, even if the store object is created again.
	/// </summary>
	private static bool isForceStoreFirstTime = true;

	/// <summary>
	/// Raised by onPlayPressed after the store has hidden itself.
	/// </summary>
	public static event System.Action OnStorePlayPressed;
	public static event System.Action OnGunUpgraded;
	public static event System.Action OnShieldUpgraded;

	/// <summary>
	/// updateCashCoin parses the current text of these two labels as integers to use as the
	/// animation start, so they must always hold plain numbers.
	/// </summary>
	public Text txtPlayerCash;
	public Text txtPlayerCoins;
	
	/// <summary>
	/// Shown for a locked gun whose unlock level is above the player's latest level; its child
	/// TextMesh named "LvlNumber" receives the required level.
	/// </summary>
	public GameObject LevelNeededGO;
	
	/// <summary>
	/// Each panel is moved with MoveToPostion(position index, flag, duration, optional completion
	/// callback), as the calls below use it.
	/// </summary>
	public AnimateTweenUsingPositionArray MachineBottomBar;
	public AnimateTweenUsingPositionArray CategoryScreenUpgrdaesection;
	public AnimateTweenUsingPositionArray GunsModel;
	public AnimateTweenUsingPositionArray ButtonsCategorySection;
	public AnimateTweenUsingPositionArray LevelScreen;
	 public AnimateTweenUsingPositionArray LevelScreen2;
	public AnimateTweenUsingPositionArray squadScreen;
	public AnimateTweenUsingPositionArray TrainingLevelScreen;
	public AnimateTweenUsingPositionArray LevelModes;
	
	// To store all the guns
	public GameObject[] Guns;
	/// <summary>
	/// Awake fills these labels from GunDataList by the same index, so GunDataList needs at least
	/// as many entries as this array.
	/// </summary>
	public Text[] GunNames;
	/// <summary>
	/// Zero-based index of the gun on display; it indexes Guns, GunDataList and the unlock checks.
	/// </summary>
	private int gunMoveCounter;
	private MainMenuManager MenuScript;

	public GameObject ButtonBuyGun; 
	public GameObject ButtonquipGun;
	public GameObject EquippedTag;

	/// <summary>
	/// Each bar's fillAmount is the gun's stat divided by that stat's maximum, set in
	/// UpdateGunsStats.
	/// </summary>
	public Image DamageBar;
	public Image StabilityBar;
	public Image ZoomBar;
	public Image ClipSizeBar;

	/// <summary>
	/// Optional; text values are written only when all four text fields are assigned, otherwise
	/// only the bars update.
	/// </summary>
	[Tooltip("assign If text fields used for showing the properties of guns")]
	public Text   StabilityText;
	[Tooltip("assign If text fields used for showing the properties of guns")]
	public Text   ZoomText;
	[Tooltip("assign If text fields used for showing the properties of guns")]
	public Text   DamageText;
	[Tooltip("assign If text fields used for showing the properties of guns")]
	public Text   ClipSize;

	/// <summary>
	/// Filled with GunDataList[gunMoveCounter].price each time a gun is selected.
	/// </summary>
	public Text GunPrice;

	/// <summary>
	/// Set in Awake and cleared by the first UpdateGunsStats call, which is the only stats update
	/// that also switches the visible model directly.
	/// </summary>
	bool isFromAwake;

	/// <summary>
	/// Moved to position 0 before the "onGetCoins" or "onGetCash" message is sent to it.
	/// </summary>
	public AnimateTweenUsingPositionArray IAPScreen;
	private  int RequiredCoins;
	private int RquiredCash;
	/// <summary>
	/// Picks the stat that waittimer upgrades: 1 damage, 2 stability, 3 zoom, 4 clip size; any
	/// other value upgrades nothing.
	/// </summary>
	int DelayedUpdateId = 0;
	int DelayedGunId = 0;

	public AudioSource gunBuySound;

	public Transform PlayButton;

	/// <summary>
	/// Zero-based gun indices in the same numbering as gunMoveCounter.
	/// </summary>
	public static class GunIDForGunMoveCounter
	{
		public const int Sniper1 = 0;
		public const int Sniper2 = 1;
		public const int Sniper3 = 2;
		public const int Sniper4 = 3;
		public const int Auto1 = 4;
		public const int Auto2 = 5;
		public const int Auto3 = 6;
		public const int Auto4 = 7;
		public const int Special1 = 8;
		public const int Special2 = 9;
		public const int Special3 = 10;
		public const int Special4 = 11;
		public const int Sniper5 = 12;
		public const int Sniper6 = 13;
		public const int Sniper7 = 14;
		public const int Sniper8 = 15;
		public const int Auto5 = 16;
		public const int Auto6 = 17;
		public const int Auto7 = 18;
		public const int Auto8 = 19;
		public const int Special5 = 20;
		public const int Special6 = 21;
		public const int Special7 = 22;
		public const int Special8 = 23;
		public const int Auto9 = 24;
		public const int Sniper9 = 25;
		public const int Sniper10 = 26;
		public const int Sniper11 = 27;
		public const int Sniper12 = 28;
	}
	
	private void Awake ()
	{
		// Registers this component with the menu manager singleton so the menu can reach the
		// store.
		MenuScript = SingeltonBase<MainMenuManager>.Instance;
		MenuScript.StoreMenu = this;

		isFromAwake = true;

		// Each name is passed to ResolveTextSize with 30 before display.
		for (int i=0; i<GunNames.Length; i++) GunNames[i].text = Constants.ResolveTextSize(SingeltonBase<LoadGunData>.Instance.GunDataList[i].name,30);
		// The tutorial starts only on the first visit after gameplay at latest level 3 while the
		// buy-gun tutorial is unfinished.
		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun () 
		 && Constants.isComingFromGameplay 
		 && PreferenceManager.getLatestLevel() == 3)
		{
			// Invoke finds the method by its string name, so renaming enforceGunBuyTutorial breaks
			// this delay silently.
			Invoke("enforceGunBuyTutorial", 1.2f);

		}
	}

	public void enforceGunBuyTutorial()
	{
		// Acts on the first GunBuyStoreTutorial found in the scene.
		FindObjectOfType<GunBuyStoreTutorial>().enforceWelcomeDialogue();
	}

	public void ForceStore()
	{
			// Opens the store only at latest level 3 and only on the first call of the run; the
			// flag is cleared right after so later calls do nothing.
			if(PreferenceManager.getLatestLevel () == 3 && isForceStoreFirstTime)
			{
					GunBuyStoreTutorial gunBuyTut = FindObjectOfType<GunBuyStoreTutorial>();
					// Clears the tutorial's current dialogs before the store is opened through the
					// menu manager.
					gunBuyTut.DisableAll();
				FindObjectOfType<MainMenuManager>().OnStoreButtonPressed();
				isForceStoreFirstTime = false;
				if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun ())
				Invoke("enforcegunselection",1.3f);
			}
	}

	/// <summary>
	/// Called by name through Invoke from ForceStore, 1.3 seconds after the store opens.
	/// </summary>
	void enforcegunselection()
	{
		GunBuyStoreTutorial gunBuyTut = FindObjectOfType<GunBuyStoreTutorial>();
		gunBuyTut.EnforceGunSelection();
	}
	
	// Use this for initialization
	void Start ()
	{
		// Cached here for CheckGunStatus; until Start runs the field is 0, so a status check made
		// earlier treats every locked gun with a positive unlock level as out of reach.
		_LatestLevel = PreferenceManager.getLatestLevel ();
		{
			Sniper3DLevelManager[] levelManagers= GameObject.FindObjectsOfType<Sniper3DLevelManager>();
			
			Sniper3DLevelManager levelManager = null;
			
			foreach(Sniper3DLevelManager manager in levelManagers)
			{
				levelManager = manager;
				break;
			}
		}
	}

	private void UpdateGunsStats(int index)
	{
		if (StabilityText != null && ZoomText != null && DamageText != null && ClipSize != null)
		{
			// Example: stability 45 becomes "45%" and, with a maximum of 90, a bar fill of 0.5.
			StabilityText.text = (SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunStability).ToString() + "%";
			ZoomText.text  = (SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunZoom).ToString();
			DamageText.text = (SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunDamage).ToString();
			ClipSize.text = (SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunClipSize).ToString();

			StabilityBar.fillAmount = ((float)SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunStability/(float)SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunStability);
			ZoomBar.fillAmount = (SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunZoom/SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunZoom);
			DamageBar.fillAmount = ((float)SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunDamage/(float)SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunDamage);
			ClipSizeBar.fillAmount = ((float)SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunClipSize/(float)SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunClipSize);
		}
		else
		{
			StabilityBar.fillAmount = ((float)SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunStability/(float)SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunStability);
			ZoomBar.fillAmount = (SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunZoom/SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunZoom);
			DamageBar.fillAmount = ((float)SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunDamage/(float)SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunDamage);
			ClipSizeBar.fillAmount = ((float)SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunClipSize/(float)SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunClipSize);
		}
		
		// Only the first update after Awake activates the model at index; later swaps happen in
		// ChangeGun when the model tween finishes.
		if(isFromAwake)
		{
			for (int i=0; i< Guns.Length; i++)
			{
				if(index == i)
				{
					Guns[i].gameObject.SetActive(true);
				}
				else
				{
					Guns[i].gameObject.SetActive(false);
				}
			}
			isFromAwake = false;
		}
	}

	public Transform SniperGunSection;

	public void OnMachineGun()
	{
		// Resets the section's x position to 0 and keeps its y and z.
		SniperGunSection.localPosition = new Vector3(0,SniperGunSection.localPosition.y,SniperGunSection.localPosition.z);
		// While the store tutorial is unfinished, the menu tutorial is asked to force a weapon
		// swipe, if one exists in the scene.
		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorial ())
		{
			var MenuTutorial = FindObjectOfType<Sniper3DMenuTutorialManager>();
			if(MenuTutorial)
			{
				MenuTutorial.ForceWeaponSwipe ();
			}
		}

		// Appends ":Gunshop" to the shared flow string and logs the whole string as one design
		// event.
		Constants.EventFlowString2 += ":Gunshop";
		SingeltonBase<GAManager>.Instance.LogDesignEvent (Constants.EventFlowString2);
		// Sets the widgets for index 1; onSniperButton below runs CheckGunStatus again for the gun
		// it selects, which replaces this state.
		CheckGunStatus(1);
		Debug.Log("MachineGun");
		gunMoveCounter = 0;
		CategoryScreenUpgrdaesection.MoveToPostion(0, false, 0.7f);

		//enforce the gun buy if necessary
		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
		{
			// onSniperButton subtracts one, so 2 selects index 1, the gun the tutorial asks the
			// player to buy.
			onSniperButton(2);
		}
		else
		{
			// Sniper2 is 1, which onSniperButton turns into index 0.
			onSniperButton(GunIDForGunMoveCounter.Sniper2);
		}
	}

	public void ToGunShop()
	{
	}

	/// <summary>
	/// Moves both level screens to position 1, then brings the bottom bar, category buttons and
	/// upgrade section to position 0.
	/// </summary>
	public void OnMachineGun(int id)
	{
		CheckGunStatus(1);
		LevelScreen.MoveToPostion(1, false, 0.5f);
		LevelScreen2.MoveToPostion(1, false, 0.5f);
		MachineBottomBar.MoveToPostion(0, false, 0.5f);
		gunMoveCounter = 0;
		ButtonsCategorySection.MoveToPostion(0, false, 0.65f);
		CategoryScreenUpgrdaesection.MoveToPostion(0, false, 0.7f);
		// id is zero-based here; onSniperButton takes one-based ids, so id 3 becomes 4 and then
		// index 3.
		onSniperButton(id+1);
	}

	/// <summary>
	/// An upgrade step is one tenth of the min-to-max range of the gun from getSelectedGun minus
	/// one. Example: max damage 100 and min 40 give (100 - 40) / 10 = 6, with integer division.
	/// </summary>
	private int StepCountDamage()
	{
		int index = PreferenceManager.getSelectedGun() - 1;
		Debug.Log("DamageCalculated=" + (STATCONSTANTS.GunMaxDamage[index] - STATCONSTANTS.GunMinDamage[index]) / 10);
		return (STATCONSTANTS.GunMaxDamage[index] - STATCONSTANTS.GunMinDamage[index]) / 10;
	}

	/// <summary>
	/// Divides by 10.0f, so fractions are kept: a range of 35 to 80 gives a step of 4.5.
	/// </summary>
	private float StepCountStability()
	{
		int index = PreferenceManager.getSelectedGun() - 1;
		Debug.Log("StaabilityCalculated=" + ((STATCONSTANTS.GunMaxStability[index] - STATCONSTANTS.GunMinStability[index]) / 10.0f));
		return (STATCONSTANTS.GunMaxStability[index] - STATCONSTANTS.GunMinStability[index]) / 10.0f;
	}

	private float StepCountZoom()
	{
		int index = PreferenceManager.getSelectedGun() - 1;
		Debug.Log("ZoomCalculated=" + (STATCONSTANTS.GunMaxZoom[index] - STATCONSTANTS.GunMinZoom[index]) / 10.0f);
		return (STATCONSTANTS.GunMaxZoom[index] - STATCONSTANTS.GunMinZoom[index]) / 10.0f;
	}

	/// <summary>
	/// Integer division truncates: a capacity range of 10 to 25 gives a step of 1.
	/// </summary>
	private int StepCountClipSize()
	{
		int index = PreferenceManager.getSelectedGun() - 1;
		return (STATCONSTANTS.GunMaxCapacity[index] - STATCONSTANTS.GunMinCapacity[index]) / 10;
	}

	/// <summary>
	/// Polls once per frame until the timer has no seconds left, then applies one step of the stat
	/// chosen by DelayedUpdateId to DelayedGunId and clears that gun's upgrading flag. Step sizes
	/// and the two ids are read when the timer ends, not when it starts.
	/// </summary>
	private IEnumerator waittimer(GenericTimer tim)
	{
		while (tim.RemainingSeconds > 0)
			yield return null;
		switch (DelayedUpdateId)
		{
			case 1:
				PreferenceManager.upgradeAirGunDamage(DelayedGunId, StepCountDamage());
				PreferenceManager.setGunUpgrading(DelayedGunId,0);
				break;
			case 2:
				PreferenceManager.upgradeAirGunStability(DelayedGunId, StepCountStability());
				PreferenceManager.setGunUpgrading(DelayedGunId,0);
				break;
			case 3:
				PreferenceManager.upgradeAirGunZoom(DelayedGunId, StepCountZoom());
				PreferenceManager.setGunUpgrading(DelayedGunId,0);
				break;
			case 4:
				PreferenceManager.upgradeAirGunCapacity(DelayedGunId, StepCountClipSize());
				PreferenceManager.setGunUpgrading(DelayedGunId,0);
				break;
			default: break;
		}
	}

	/// <summary>
	/// True only when all four stat levels of the gun are exactly 9.
	/// </summary>
	private bool checkUpgradeAchievements(int index)
	{
		if(PreferenceManager.getAirGunCapacityLevel(index) == 9 && 
		   PreferenceManager.getAirGunDamageLevel(index) == 9 && 
		   PreferenceManager.getAirGunZoomLevel(index) == 9 && 
		   PreferenceManager.getAirGunStabilityLevel(index) == 9)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Activates only the model at gunMoveCounter, so an index outside Guns leaves every model
	/// hidden, then snaps the model tween back to position 0 with no duration.
	/// </summary>
	private void ChangeGun()
	{
		for (int i=0; i< Guns.Length; i++)
		{
			if(gunMoveCounter == i)
			{
				Guns[i].gameObject.SetActive(true);
			}
			else
			{
				Guns[i].gameObject.SetActive(false);
			}
		}
		GunsModel.MoveToPostion(0, false, 0f);
	}

	public void ChangeGun(int selectedGun)
	{
		// Takes a one-based gun number: 5 shows Guns[4].
		gunMoveCounter = selectedGun - 1;
		ChangeGun();
	}
	// Check Gun Status..
	
	private void CheckGunStatus(int index)
	{
		// The equipped tag starts hidden and is shown again only for the equipped gun.
		EquippedTag.gameObject.SetActive(false);
		
		if( Constants.getIsGunUnLocked(index))
		{
			LevelNeededGO.SetActive(false);
			
			ButtonquipGun.gameObject.SetActive(true);
			ButtonBuyGun.gameObject.SetActive(false);
			
			// If this unlocked gun is the equipped one, the equip button is replaced by the tag.
			if(PreferenceManager.getSelectedGun()==index)
			{
				ButtonquipGun.gameObject.SetActive(false);
				EquippedTag.gameObject.SetActive(true);
			}
		}
		else
		{
			// The unlock table is read at index + 1, so it is one-based against the zero-based
			// index.
			int levelNeeded = GunsUnlockData._GunsUnlockData[index+1];
			ButtonquipGun.gameObject.SetActive(false);
			// Example: unlock level 8 and latest level 8 show the buy button; latest level 7 shows
			// the level-needed panel with "8".
			if( _LatestLevel >= levelNeeded )
			{
				ButtonBuyGun.gameObject.SetActive(true);
				LevelNeededGO.SetActive (false);
			}
			else
			{
				ButtonBuyGun.gameObject.SetActive(false);
				LevelNeededGO.SetActive (true);
				TextMesh[] levelText = LevelNeededGO.GetComponentsInChildren<TextMesh> ();
				foreach (var textMesh in levelText)
				{
				        if (textMesh.gameObject.name.Equals("LvlNumber"))
				        {
				                textMesh.text = levelNeeded.ToString();
				        }
				}
			}
			// The currency icon comes from GunDataList[gunMoveCounter], not from index; currency 2
			// shows the "Gold" child of the buy button, any other value shows "Cash".
			if(SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].currency==2)
			{
				(ButtonBuyGun.transform.FindChild("Gold")).gameObject.SetActive(true);
				(ButtonBuyGun.transform.FindChild("Cash")).gameObject.SetActive(false);
			}
			else
			{
				(ButtonBuyGun.transform.FindChild("Gold")).gameObject.SetActive(false);
				(ButtonBuyGun.transform.FindChild("Cash")).gameObject.SetActive(true);
			}
			
		}
	}
	
	//For Gun Selecting
	public void onSniperButton(int id)
	{
		// During the buy-gun tutorial, choosing id 1 moves the tutorial to its buy step.
		if(id==GunIDForGunMoveCounter.Sniper2 && 
		   !Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun() && 
		   FindObjectOfType<GunBuyStoreTutorial>())
		{
			FindObjectOfType<GunBuyStoreTutorial>().EnforceGunBuy();
		}

		// gunMoveCounter is set before the status check because CheckGunStatus reads it to pick
		// the currency icon.
		gunMoveCounter = id - 1;
		UpdateGunsStats(gunMoveCounter);
		CheckGunStatus(gunMoveCounter);
		// The model tweens to position 1 and ChangeGun then swaps models and returns it to
		// position 0.
		GunsModel.MoveToPostion(1, false, 0f, ChangeGun);
		GunPrice.text = (SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].price).ToString();
	}

	public void Sniper2Tutorial()
	{
		// Selects index 1, the same gun OnMachineGun picks during the tutorial.
		onSniperButton(2);
	}

	private void onPlayPressed()
	{
		// Hidden before the event is raised, so handlers see the store already inactive.
		gameObject.SetActive(false);
		if(OnStorePlayPressed!=null)OnStorePlayPressed();
		// Only a store opened from the menu loads the loading scene; otherwise only the scene
		// marker changes to gameplay.
		if(Constants.StoreFromMenu)
		{
			Constants.Current_Scene = Constants.Android_Scene.LOADING;
			Application.LoadLevel("LoadingScene");
		}
		else
		{
			Debug.Log ("Scene name changed");
			Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
		}
	}
	
	//OnBackButton Pressed
	private void onBackPressed ()
	{	
		gameObject.SetActive(false);
		Constants.Current_Scene = Constants.Android_Scene.MENU;
		// Loads the menu scene by name through the legacy Application.LoadLevel call.
		Application.LoadLevel("Menu");
	}

	public void GunBuyTutorialComplete()
	{
		FindObjectOfType<GunBuyStoreTutorial>().enforcePlay();
		// Persisting this flag turns off every tutorial branch in this class that checks it.
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughStoreTutorialBuyGun(true);
	}

	/*Select an airgun nad exit*/
	 public void OnSelectGun()
	 {
	 	// Advances the tutorial to its confirmation step when a tutorial object exists.
	 	if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
	 	{
			GunBuyStoreTutorial gunBuyTut = FindObjectOfType<GunBuyStoreTutorial>();
			if(gunBuyTut)
				gunBuyTut.EnforceGunBuyConfirmation ();
		}

		// A locked gun is not equipped; otherwise gunMoveCounter is stored as the selected gun and
		// the menu's back handler closes the store.
		if( Constants.getIsGunUnLocked(gunMoveCounter))
		{
			PreferenceManager.setSelectedGun(gunMoveCounter);
			MenuScript.OnBackButtonPressed();
		}
	}

	/// <summary>
	/// Example: a gold gun (price type 2) costing 500 gives "GoldGun500"; any other price type
	/// gives a "CashGun" prefix.
	/// </summary>
	private string getGunSelectGAEventString()
	{
		bool isGold = STATCONSTANTS.gunPurchasePriceType[gunMoveCounter] == 2;

		if(isGold)
			return "GoldGun" + SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].price;
		else
			return "CashGun" + SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].price;
	}

	/*Call This to Unlock If Conditions Right (i.e) Cash or Coin Enough*/
	public void OnBuyGun()
	{
		// Logs the buy attempt before knowing whether it succeeds; ":Success" or ":Fail" is
		// appended later.
		Constants.EventFlowString += ":Buy";
		Constants.ReportEventFlowString();
		Constants.AppendIfContainsAndLog (ref Constants.EventFlowString2, ":Buy", ":Play");
		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
		{
			GunBuyStoreTutorial gunBuyTut = FindObjectOfType<GunBuyStoreTutorial>();
			if(gunBuyTut)
				gunBuyTut.EnforceGunEquip ();
		}

		// Currency 2 means gold coins; any other value means cash.
		bool GunIsGoldPurchase = SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].currency == 2;
		bool CanBuyGun = false;
		
		if (GunIsGoldPurchase)
		{
			CanBuyGun = Constants.getPlayerCoins() >= SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].price;
		}
		else
		{
			CanBuyGun = Constants.getPlayerCash() >= SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].price;	  
		}
		// Whole seconds left on the promo timer, truncated; a timer already passed gives zero or
		// less.
		int remainingSeconds = (int)(PreferenceManager.getPromoTimer() - System.DateTime.Now).TotalSeconds;
		// The discount applies only when its id, which is one-based, matches gunMoveCounter + 1
		// and the promo timer is set and still running.
		if (Constants.discountedWeaponInfo != null &&
			Constants.discountedWeaponInfo.id == (gunMoveCounter + 1) &&
			PreferenceManager.getPromoTimer() != DateTime.MinValue && remainingSeconds > 0)
		{
			// Affordability is checked against the discounted coin amount; when it is met the
			// method returns here without buying, and when it is not, the in-app screen opens.
			CanBuyGun = Constants.getPlayerCoins() >= Constants.discountedWeaponInfo.discountedbuyingAmount;
			if (CanBuyGun)
				return;
		}

		if (CanBuyGun)
		{
			BuyWeapon (gunMoveCounter);
		}
		else
		{
			// Short of funds: the menu is put into in-app view and an offer is preselected.
			MenuScript.isIAPView = true;
			int gunPrice = SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].price;

			if (GunIsGoldPurchase)
			{
				Constants.AppendIfContainsAndLog (ref Constants.EventFlowString2, ":AddGold", ":Play");
				Constants.CashSelected = false;
				// Picks the first gold tier whose amount added to the current coins covers the
				// price. Example: 200 coins, price 1000, tiers 500 and 1200 select tier 1; if no
				// tier is enough, no offer message is sent.
				for (int i = 0 ; i < InAppHandler.GoldQuantities.Length ; i++)
				{
					if (Constants.getPlayerCoins() + InAppHandler.GoldQuantities[i] >= gunPrice)
					{
						IAPScreen.SendMessage("GoldOfferSelected", i);
						break;
					}
				}
			}
			else
			{
				Constants.CashSelected = true;
				Constants.AppendIfContainsAndLog (ref Constants.EventFlowString2, ":AddCash", ":Play");
				// Same first-sufficient-tier choice as above, using cash balances and cash tiers.
				for (int i = 0 ; i < InAppHandler.CashQuantities.Length ; i++)
				{
					if (Constants.getPlayerCash() + InAppHandler.CashQuantities[i] >= gunPrice)
					{
						IAPScreen.SendMessage("CashOfferSelected", i);
						break;
					}
				}
			}

			// Each pass through this branch adds one more handler to the static cancel event; the
			// lambda captures this call's GunIsGoldPurchase.
			InAppHandler.InAppCanceled += () => 
			{
				Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Fail", ":Play");
				// On cancel, the in-app screen is moved to position 0 and told to show coins or
				// cash again.
				IAPScreen.MoveToPostion (0, false,0f, () =>
				{
					if(GunIsGoldPurchase)
					{
						IAPScreen.SendMessage("onGetCoins");
					}
					else
					{
						IAPScreen.SendMessage("onGetCash");
					}
					
				});
			};
		}
	}
	
	/// <summary>
	/// itemID is the zero-based gun index; it is stored as itemID + 1 when the weapon is marked
	/// purchased.
	/// </summary>
	public void BuyWeapon(int itemID)
	{
		bool GunIsGoldPurchase = SingeltonBase<LoadGunData>.Instance.GunDataList[itemID].currency == 2;
		if(GunIsGoldPurchase)
		{
			double gunPrice = SingeltonBase<LoadGunData>.Instance.GunDataList[itemID].price;
			// The balance check uses the server-side gold value, not the Constants copy shown in
			// the labels.
			if(ServerPreference.GetGold() >= gunPrice)
			{
				// The price is deducted by adding its negative, and the Constants copy is then
				// synced from the server value. Example: 1500 gold and price 1200 leave 300.
				ServerPreference.AddGold((int)(-gunPrice));
				Constants.setPlayerCoins(ServerPreference.GetGold());
				ServerPreference.SetIsWeaponPurchased(itemID + 1, true);
				updateAfterBuying (GunIsGoldPurchase);
			}
			else
			{
				// Not enough gold: the in-app screen opens on the gold side.
				MenuScript.isIAPView = true;
				Constants.CashSelected = false;
				IAPScreen.MoveToPostion (0, false,0f, () =>
				{
					if(GunIsGoldPurchase)
					{
						IAPScreen.SendMessage("onGetCoins");
					}
					else
					{
						IAPScreen.SendMessage("onGetCash");
					}
					
				});
			}
		}
		else
		{
			
			double gunPrice = SingeltonBase<LoadGunData>.Instance.GunDataList[itemID].price;
			// Same purchase steps as the gold branch, using cash.
			if(ServerPreference.GetCash() >= gunPrice)
			{
				ServerPreference.AddCash((int)(-gunPrice));
				Constants.setPlayerCash(ServerPreference.GetCash());
				ServerPreference.SetIsWeaponPurchased(itemID + 1, true);
				updateAfterBuying (GunIsGoldPurchase);
			}
			else
			{
				MenuScript.isIAPView = true;
				Constants.CashSelected = true;
				IAPScreen.MoveToPostion (0, false,0f, () =>
				{
					if(GunIsGoldPurchase)
					{
						IAPScreen.SendMessage("onGetCoins");
					}
					else
					{
						IAPScreen.SendMessage("onGetCash");
					}
					
				});
			}
		}
	}
	
	/// <summary>
	/// Unlocks gunMoveCounter, not the index given to BuyWeapon, so the two agree only while that
	/// is the gun on display.
	/// </summary>
	private void updateAfterBuying(bool GunIsGoldPurchase)
	{
		ButtonBuyGun.SetActive(false);
		ButtonquipGun.SetActive(true);
		
		SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].isUnlocked = true;
		Constants.setIsGunUnLocked(gunMoveCounter, true);
		
		ButtonBuyGun.SetActive(false);
		ButtonquipGun.SetActive(true);
		
		// Refreshes the balance labels after the deduction.
		updateCashCoin();
		
		PlayGunBuySound();

		// Closes the flow string started with ":Buy" in OnBuyGun.
		Constants.EventFlowString += ":Success";
		Constants.ReportEventFlowString();
		Constants.AppendIfContainsAndLog (ref Constants.EventFlowString2, ":Success", ":Play");
	}

	public void PlayGunBuySound()
	{
		Methods.playSound(gunBuySound);
	}

	public void ShowInAppPanel(bool gold)
	{
		MenuScript.isIAPView = true;
		
		if(gold)
		{
			// CashSelected is the opposite of gold and is set before the screen moves.
			Constants.CashSelected = false;
		}
		else
		{
			Constants.CashSelected = true;
		}
		
		// The coin or cash message is sent only after the move to position 0 completes.
		IAPScreen.MoveToPostion (0, false,0f, () =>
		{
			if(gold)
			{
				IAPScreen.SendMessage("onGetCoins");
			}
			else
			{
				IAPScreen.SendMessage("onGetCash");
			}
		});
	}
	/// <summary>
	/// Clamps negative stored balances to 0, then animates each label from the number it shows to
	/// the current balance. Example: a label showing 250 with 400 coins animates from 250 to 400.
	/// </summary>
	public void updateCashCoin()
	{
		int coins = Constants.getPlayerCoins();
		int cash = Constants.getPlayerCash();
		
		if (coins < 0)
		{
			Constants.setPlayerCoins(0);
		}
		
		if (cash < 0)
		{
			Constants.setPlayerCash(0);
		}
		
		// Convert.ToInt32 throws a FormatException when the label text is not an integer.
		Constants.AnimateText(this, txtPlayerCoins, System.Convert.ToInt32(txtPlayerCoins.text), Constants.getPlayerCoins(), 1);
		Constants.AnimateText(this, txtPlayerCash, System.Convert.ToInt32(txtPlayerCash.text), Constants.getPlayerCash(), 1);
	}

	/// <summary>
	/// Latest level cached in Start and compared with unlock levels in CheckGunStatus.
	/// </summary>
	private int _LatestLevel;
	private int UpdateId;
}
