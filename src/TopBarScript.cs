/*
 * Keeps the top bar's cash, coin, XP and energy displays in step with stored values. Start
 * publishes this object as Instance and fills every display, while OnEnable and OnDisable
 * subscribe to purchase and energy events so the bar refreshes while it is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopBarScript : MonoBehaviour
{


	public static TopBarScript Instance;
	public Image _EnergyBar;
	public Image _LevelupBar;
	public Text _LevelupValue;
	public Text _PlayerCash;
	public Text _PlayerCoins;
	public AudioSource energyConsumedSound;

	void OnEnable()
	{
		InAppHandler.CashPurchased += updateCash;
		EnergyManager.onEnergyUpdate += SetEnergyInTopBar;
	}

	void OnDisable()
	{
		InAppHandler.CashPurchased -= updateCash;
		EnergyManager.onEnergyUpdate -= SetEnergyInTopBar;
	}


	// Use this for initialization
	void Start ()
	{
				// Other scripts reach the bar through Instance, which stays null until this Start
				// runs.
				Instance = this;
				MainMenuManager.Instance.TopBar = this.GetComponent<AnimateTweenUsingPositionArray> ();
				UpdatePlayerCashInTopBar ();
				UpdatePlayerCoinsInTopBar ();
				UpdateLevelUpInTopBar ();
				SetEnergyInTopBar (EnergyManager.EnergyPercentage);
	}

	void updateCash(int c)
	{
		print ("Coins bought" + c);
		reloadCash ();
	}

	public void reloadCash(){
		_PlayerCoins.text = "" + Constants.getPlayerCoins();
		_PlayerCash.text = "" + Constants.getPlayerCash();
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public void UpdatePlayerCoinsInTopBar()
	{
				_PlayerCoins.text = "" + Constants.getPlayerCoins ();
	}

	public void UpdatePlayerCashInTopBar()
	{
				_PlayerCash.text = "" + Constants.getPlayerCash ();
	}

	public void UpdateLevelUpInTopBar()
	{
				int xpToNext,currentXp;
				currentXp = 1; xpToNext = 1;
				// getXP_LEVEL returns the level and writes XP progress into the two ref values;
				// both start at 1, so the ratio below is 1 if they are left unchanged.
				_LevelupValue.text = "" + PreferenceManager.getXP_LEVEL (ref currentXp, ref xpToNext);
				float xpDone, xpNeeded;
				xpDone = currentXp; xpNeeded = xpToNext;
				// Converting to floats gives real division: 30 of 120 XP fills a quarter of the
				// bar, where integer division would give 0.
				_LevelupBar.fillAmount = xpDone / xpNeeded;
	}
	public void ReduceEnergyInTopBar()
	{
		EnergyManager.UseEnergy ();
		Methods.playSound (energyConsumedSound);
		_EnergyBar.fillAmount=EnergyManager.EnergyPercentage;
	}
	public void SetEnergyInTopBar(float EnergyValue)
	{
		_EnergyBar.fillAmount = EnergyValue;
		Methods.playSound (energyConsumedSound);
	}

	public void OnEnergyPressed()
	{
		MainMenuManager.Instance.OnEnergyPressed();
	}

	public void OnAddCoinsButtonPressed()
	{
		MainMenuManager.Instance.OnAdCoinsPressed();
	}
}
