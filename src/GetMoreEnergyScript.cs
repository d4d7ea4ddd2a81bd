/*
 * Backs the energy refill panel: it registers its tween with the main menu manager and shows the
 * message that fits the current energy state. On refill it spends 10 gold to fill energy or,
 * without enough gold, closes itself and opens the coin screens.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetMoreEnergyScript : MonoBehaviour {



	public AudioSource energyRefillSound;
	public Text energy_req;
	public GameObject EnergyFilledText;
	public GameObject EnergyNotFilledText;
	public bool canRefill=false;

	// Use this for initialization
	void Start () {

		MainMenuManager.Instance.Energy = this.GetComponent<AnimateTweenUsingPositionArray>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnCancel(){
		MainMenuManager.Instance.OnBackButtonPressed ();
	}

	public void SetEnergyText()
	{
		if(EnergyManager.IsEnergyFull())
		{
			EnergyNotFilledText.SetActive(false);
			EnergyFilledText.SetActive(true);
		}
		else
		{
			EnergyNotFilledText.SetActive(true);
			EnergyFilledText.SetActive(false);
		}
	}

	public void OnEnergyRefillPressed()
	{
		if(energy_req) energy_req.text = ""+EnergyManager.TimeTillNextEnergy;
		bool isTrue = true;
		// Below 1 means energy is not full; at full energy the panel just closes and no gold is
		// taken.
		if (EnergyManager.EnergyPercentage < 1f) {
						// Gold is deducted before energy is filled, and the player coin value is
						// then set from the new gold total.
						if (ServerPreference.GetGold () >= 10) {
								ServerPreference.AddGold (-10);
								Constants.setPlayerCoins (ServerPreference.GetGold ());
								canRefill = true;
						} else {
								canRefill = false;
						}
		
						switch (canRefill) {
						case false:
						OnCancel ();
						MainMenuManager.Instance.OnAdCoinsPressed ();
						MainMenuManager.Instance.OnIAPGetCoins ();
								break;
						case true:
								if (canRefill == isTrue) {
										EnergyManager.FillEnergy ();
										TopBarScript.Instance.SetEnergyInTopBar (EnergyManager.EnergyPercentage);
										if (energyRefillSound) {
												energyRefillSound.Play ();
										}
										OnCancel ();								
								}
								break;
						}

		} else {
			OnCancel();
		}
	}
}
