/*
 * Runs the main menu. Each button handler slides panels on or off through
 * AnimateTweenUsingPositionArray tweens. Screens that can be backed out of push a MenuAct whose
 * MenuPop handlers reverse those tweens, so the back button unwinds screens newest first. Squad
 * handlers show one of four members by index and buy it with gold or cash through
 * ServerPreference. The play path blocks double starts, checks energy, reports the mission start
 * to the server and, on success, spends energy and loads the level through LoadingScene after a
 * delay.
 */
using System;
using Sniper3D.LevelWindow;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Stack of undo actions for open screens, newest on top. It is created in Start, so a push
    /// before Start has run would hit a null stack. The bottom entry, pushed by Start, slides the
    /// main bottom bar out when popped.
    /// </summary>
    private Stack<MenuAct> _menuActStack;
    /// <summary>
    /// Fetched from IAPScreen on every coins or cash request. The pop lambdas read this field when
    /// they run, not when they were created.
    /// </summary>
    private IAPScreenManager IAPHandler;

    #region DECLARATIONS
    public NewStoreScript StorePrefab;
    public GameObject SigIn_Btn;
    public GameObject LevelSelectScreen;
    public AnimateTweenUsingPositionArray MainMenuBottomBar;
    public AnimateTweenUsingPositionArray StoreCategoryBottom;
    public Transform environmentCamera;

    public Animator anim;

    public AnimateTweenUsingPositionArray BackButton;

    public AnimateTweenUsingPositionArray TopBar;

    public AnimateTweenUsingPositionArray OptionsMenu;
    public AnimateTweenUsingPositionArray BG;
    public float cameraRotSpeed = 10f;
    public AnimateTweenUsingPositionArray Main2;
    public AnimateTweenUsingPositionArray Energy;
    public AnimateTweenUsingPositionArray Health;
    public AnimateTweenUsingPositionArray Leaderboard;
    public AnimateTweenUsingPositionArray LevelsMain;
    public AnimateTweenUsingPositionArray LevelsEpisode;
    public int numberOfLevelsInEpisode1 = 10;
    public AnimateTweenUsingPositionArray LevelsTraining;
    public AnimateTweenUsingPositionArray LevelModes;
    public AnimateTweenUsingPositionArray[] LevelsSerial;

    public AnimateTweenUsingPositionArray RateUs;
    public AnimateTweenUsingPositionArray LevelUp;


    public AnimateTweenUsingPositionArray StoreTitle;
    public AnimateTweenUsingPositionArray OffersButtons;
    public AnimateTweenUsingPositionArray GunsModel;
    public AnimateTweenUsingPositionArray CategoryUpgradeSection;
    public AnimateTweenUsingPositionArray MachineBottomBar;
    public AnimateTweenUsingPositionArray RifleBottomBar;
    public AnimateTweenUsingPositionArray SpecialBottomBar;
    public AnimateTweenUsingPositionArray UpgradeSectionBottomBar;
    public AnimateTweenUsingPositionArray UpgradeSectionUpgradePanel;
    public AnimateTweenUsingPositionArray UpgradeSectionTimer;
    public AnimateTweenUsingPositionArray UpgradeSectionButtons;
    public AnimateTweenUsingPositionArray ButtonsCategorySection;

    public AnimateTweenUsingPositionArray IAPScreen;
    public AnimateTweenUsingPositionArray ConnectingScreen;
    public ErrorScreenHandler errorScreen;

    public TextMesh connectingScreenTxt;
    public Text coinCurrency;
    public Text cashCurrency;
    public TextMesh levelNumber;
    public Transform levelBar;
    public Transform EnergyBar;
    public TextMesh levelUpScreenVal;
    public TextMesh levelUpScreenReward;
    public TextMesh soundLabel;
    public TextMesh musicLabel;
    public TextMesh notificationLabel;
    public TextMesh energyTime;
    public TextMesh healthTime;
    public GameObject[] energyBars;
    public GameObject[] healthBars;
    public GameObject SwapOutBtn;
    public GameObject sparks;
    /// <summary>
    /// Static handle assigned at the end of Start, so it stays null until this component's Start
    /// has run.
    /// </summary>
    public static MainMenu Instance = null;

    public AnimateTweenUsingPositionArray tutorialFlow1;
    public AnimateTweenUsingPositionArray tutorialFlow2;
    public AnimateTweenUsingPositionArray tutorialFlow4;
    public AnimateTweenUsingPositionArray tutorialFlow5;
    private bool isEnergyView;
    private bool isHealthView;
    private bool isLeaderboardView;
    public bool isIAPView;


    public AudioSource energyRefillSound;
    public AudioSource energyConsumedSound;
    public AudioSource levelUpSound;
    public TextMesh position;
    public TextMesh killCount;
    private int leaderboardStatus;



    public AnimateTweenUsingPositionArray SquadScreen;
    public AnimateTweenUsingPositionArray SquadCharactersScreen;
    public AnimateTweenUsingPositionArray SquadSelectScreen;
    public GameObject SelectScreenHpBar;
    public GameObject SelectScreenAccuracyBar;
    public GameObject SelectScreenSpeedBar;



    private LevelData data;
    /// <summary>
    /// Input block flag. ItemSelected, OnEnergyPressed and ShowLevelUpScreen set it.
    /// SelectionAnimationEnded, OnEnergyRefillCanceled and OnLevelUpContinuePressed clear it, and
    /// other components can force it through SetIgnoreInput.
    /// </summary>
    private bool ignoreInput;
    private bool isOnConnectingScreen;

    public SquadMemberMenuData[] squadDetails;
    public TextMesh squadMemberName;
    public TextMesh Speciality;
    public TextMesh BIO;
    public TextMesh SquadPriceText;
    public GameObject squadBuy;
    public GameObject squadSelect;
    public GameObject BuyGoldIcon;
    public GameObject BuyCashIcon;

    /// <summary>
    /// Which of the four squad members is on screen, from 0 to 3. The onSquadCharacter handlers set
    /// it, and onBuyButton reads it to pick the matching purchase.
    /// </summary>
    private int index;
    /// <summary>
    /// Set by a purchase branch that could pay and reset once the screens close, so it only holds
    /// within a single onSquadSelect call.
    /// </summary>
    private bool squadPurchaseDone;

    #endregion DECLARATIONS
    private bool isShowingConnectingForLeaderboard;
    /// <summary>
    /// Prefix that LoadingAnim shows followed by one, two or three dots.
    /// </summary>
    private string messageToShowOnConnectionScreen = "Connecting";
    /// <summary>
    /// Set once a mission start succeeded and the scene load was scheduled. While it is set,
    /// OnPlayButtonPressed and OnPlayButtonPressedNew return early, so a second tap cannot spend
    /// energy again.
    /// </summary>
    private bool loadingEnergy;
    /// <summary>
    /// True while a mission-start server call is pending. It is set before LoadGameAfterAllChecks
    /// and cleared in its callback whatever the response, so taps in between return early.
    /// </summary>
    private bool GA_HasStarted;
    /// <summary>
    /// Level type read in loadGameplayScene to choose the scene name.
    /// </summary>
    private string LevelsType;
    /// <summary>
    /// Zero-based index into LevelsSerial, always one less than the CURRENT_EPISODE set next to it.
    /// </summary>
    private int SelectedEpisode;
    /// <summary>
    /// Started from OnEnable; it waits one frame and ends.
    /// </summary>
    IEnumerator CheckAdLoad()
    {
        yield return null;
    }


    void PushMenuAct(MenuAct _menuAct)
    {
        _menuActStack.Push(_menuAct);
    }
    /// <summary>
    /// Pops the newest screen and calls PopMenu on its MenuAct to reverse it. With an empty stack,
    /// a back press does nothing.
    /// </summary>
    public void PopMenuAct()
    {
        if (_menuActStack.Count != 0)
        {
            MenuAct menuAct = _menuActStack.Pop();
            menuAct.PopMenu();
        }
    }
    //Public functions
    public void OnIAPGetCoins()
    {
        IAPHandler = IAPScreen.GetComponent<IAPScreenManager>();
        IAPHandler.CoinsPanel.InAnimation();
        IAPHandler.CoinsButton.OutAnimation();
        IAPHandler.CashButton.OutAnimation();

        MenuAct pop = new MenuAct();
        pop.MenuPop += () =>
        {
            IAPHandler.CoinsPanel.OutAnimation();
            IAPHandler.CoinsButton.InAnimation();
            IAPHandler.CashButton.InAnimation();
        };
        PushMenuAct(pop);

    }

    /// <summary>
    /// Mirror of OnIAPGetCoins for the cash panel.
    /// </summary>
    public void OnIAPGetCash()
    {
        IAPHandler = IAPScreen.GetComponent<IAPScreenManager>();
        IAPHandler.CashPanel.InAnimation();
        IAPHandler.CoinsButton.OutAnimation();
        IAPHandler.CashButton.OutAnimation();

        MenuAct pop = new MenuAct();
        pop.MenuPop += () =>
        {
            IAPHandler.CashPanel.OutAnimation();
            IAPHandler.CoinsButton.InAnimation();
            IAPHandler.CashButton.InAnimation();
        };
        PushMenuAct(pop);

    }

    /// <summary>
    /// Opens the energy panel and blocks input. Its undo only slides the panel out; clearing
    /// ignoreInput is left to OnEnergyRefillCanceled. Play handlers also call this when energy is
    /// too low to start a mission.
    /// </summary>
    public void OnEnergyPressed()
    {
        Energy.InAnimation();
        MenuAct pop = new MenuAct();
        pop.MenuPop += () =>
        {
            Energy.OutAnimation();
        };
        PushMenuAct(pop);
        ignoreInput = true;
    }

    /// <summary>
    /// Swaps the mode list for the episode's level list and stores EpisodeNo in
    /// Constants.CURRENT_EPISODE. The undo restores the mode list and background but leaves
    /// CURRENT_EPISODE as it was set.
    /// </summary>
    public void OnEpisode(int EpisodeNo)
    {
        BG.OutAnimation();
        LevelModes.OutAnimation();
        LevelsEpisode.InAnimation();
        Constants.CURRENT_EPISODE = EpisodeNo;
        MenuAct pop = new MenuAct();
        pop.MenuPop += () =>
        {
            LevelModes.InAnimation();
            LevelsEpisode.OutAnimation();
            BG.InAnimation();
        };
        PushMenuAct(pop);
    }

    public void OnLevelUpScreen()
    {
        LevelUp.InAnimation();
        MenuAct pop = new MenuAct();
        pop.MenuPop += () =>
        {
            LevelUp.OutAnimation();
        };
        PushMenuAct(pop);
    }

    public void SetIgnoreInput(bool flag)
    {
        ignoreInput = flag;
    }

    /// <summary>
    /// Creates the undo stack first, because every later push needs it. It then shows the top and
    /// bottom bars and pushes the root entry that hides the bottom bar.
    /// </summary>
    private void Start()
    {
        _menuActStack = new Stack<MenuAct>();

        TopBar.InAnimation();
        MainMenuBottomBar.InAnimation();
        MenuAct menuAct = new MenuAct();
        menuAct.MenuPop += () =>
        {
            MainMenuBottomBar.OutAnimation();
        };
        PushMenuAct(menuAct);
        Instance = this;
    }

    /// <summary>
    /// The undo is SquadScreen.OutAnimation itself, attached as a method group.
    /// </summary>
    public void OnSquadButton()
    {
        MenuAct pop = new MenuAct();
        SquadScreen.InAnimation();

        pop.MenuPop += SquadScreen.OutAnimation;
        PushMenuAct(pop);
    }
    /// <summary>
    /// In this file position 0 brings a panel on and 1 sends it off. Cancel therefore sends the
    /// select panel away and brings the character list back.
    /// </summary>
    public void OnSquadCharacterCancel()
    {
        SquadSelectScreen.MoveToPostion(1, false, 0.1f);
        SquadCharactersScreen.MoveToPostion(0, false, 0.1f);
    }
    /// <summary>
    /// Needs a HireSquadTutorial in the scene, since FindObjectOfType returns null otherwise and
    /// DisableAll would throw. It closes the tutorial overlays and brings the squad screen on. If
    /// the store hire-squad tutorial is unfinished, the tutorial then forces the squad click.
    /// </summary>
    public void ForceHireSquad(){
		HireSquadTutorial tutorial =	FindObjectOfType<HireSquadTutorial>();
				tutorial.DisableAll();
			SquadScreen.MoveToPostion(0, false, 0.1f);
		if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialHireSquad())
				tutorial.enforceSquadClick();
	}
    /// <summary>
    /// Routes the buy button to the purchase for the member currently shown. An index outside 0 to
    /// 3 does nothing.
    /// </summary>
    public void onBuyButton()
    {
        if (index == 0)
        {
            onSquadSelect1();
        }
        else if (index == 1)
        {
            onSquadSelect2();
        }
        else if (index == 2)
        {
            onSquadSelect3();
        }
        else if (index == 3)
        {
            onSquadSelect4();
        }

    }
    /// <summary>
    /// Hides every member model, fills the detail texts from squadDetails[0] and shows that model,
    /// then swaps the character list for the select panel.
    /// </summary>
    public void onSquadCharacter1()
    {
        index = 0;
        foreach (SquadMemberMenuData SMD in squadDetails)
        {
            SMD.SquadMember.SetActive(false);
        }
        squadMemberName.text = squadDetails[index].Name;
        Speciality.text = squadDetails[index].Speciality;
        BIO.text = squadDetails[index].BIO;
        squadDetails[index].SquadMember.SetActive(true);
        SquadCharactersScreen.MoveToPostion(1, false, 0.1f);
        SquadSelectScreen.MoveToPostion(0, false, 0.1f);
        // Both bars are scaled relative to SHARPSHOOTER4's stats. A member with health 60 against
        // SHARPSHOOTER4's 120 gets an X scale of 0.5. Only this handler updates these bars, so the
        // other members keep whatever scale was last set.
        SelectScreenHpBar.transform.localScale = new Vector3((SquadMembersStats.getInstance().getSquadMembersHealth((SquadMembersStats.SquadMember)index) / SquadMembersStats.getInstance().getSquadMembersHealth(SquadMembersStats.SquadMember.SHARPSHOOTER4)), 1, 1);
        SelectScreenAccuracyBar.transform.localScale = new Vector3((SquadMembersStats.getInstance().getSquadMembersAccuracy((SquadMembersStats.SquadMember)index) / SquadMembersStats.getInstance().getSquadMembersAccuracy(SquadMembersStats.SquadMember.SHARPSHOOTER4)), 1, 1);
        // Chooses between the Select and Buy buttons from saved ownership, and sets the currency
        // icon.
        setBuySelectButton(index);

    }
    /// <summary>
    /// Buys member 0 if the balance covers the price, charging gold or cash as squadDetails says.
    /// If the player cannot pay, nothing changes and the screens stay open.
    /// </summary>
    public void onSquadSelect1()
    {
        index = 0;
        if (squadDetails[index].isCostGold)
        {
            // Example: with 500 gold and a price of 300, AddGold(-300) leaves 200 and the purchase
            // goes through; with 200 gold the branch is skipped.
            if (ServerPreference.GetGold() >= SquadMembersStats.getInstance().getSquadMembersPriceGold(index))
            {
                ServerPreference.AddGold((int)(-SquadMembersStats.getInstance().getSquadMembersPriceGold(index)));
                // Constants is resynced from ServerPreference so the balance shown matches the
                // stored one.
                Constants.setPlayerCoins(ServerPreference.GetGold());
                squadPurchaseDone = true;
            }
        }
        else
        {
            if (ServerPreference.GetCash() >= SquadMembersStats.getInstance().getSquadMembersPriceCash(index))
            {

                ServerPreference.AddCash((int)(-SquadMembersStats.getInstance().getSquadMembersPriceCash(index)));
                Constants.setPlayerCash(ServerPreference.GetCash());
                squadPurchaseDone = true;
            }
        }

        // Only after a paid purchase are the panels closed and ownership saved. The flag is then
        // reset for the next call.
        if (squadPurchaseDone)
        {
            SquadSelectScreen.MoveToPostion(1, false, 0.1f);
            SquadCharactersScreen.MoveToPostion(0, false, 0.1f);
            SquadScreen.MoveToPostion(0, false, 0.1f);
            PreferenceManager.setSquad(0, true);
            squadPurchaseDone = false;
        }

    }
    /// <summary>
    /// Same as onSquadCharacter1 for member 1, without the stat bars. While the squad-change
    /// tutorial is unfinished, the tutorial then forces the member selection, which needs a
    /// HireSquadTutorial in the scene.
    /// </summary>
    public void onSquadCharacter2()
    {
        index = 1;
        foreach (SquadMemberMenuData SMD in squadDetails)
        {
            SMD.SquadMember.SetActive(false);
        }
        squadMemberName.text = squadDetails[index].Name;
        Speciality.text = squadDetails[index].Speciality;
        BIO.text = squadDetails[index].BIO;
        squadDetails[index].SquadMember.SetActive(true);
        SquadCharactersScreen.MoveToPostion(1, false, 0.1f);
        SquadSelectScreen.MoveToPostion(0, false, 0.1f);
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial())
					FindObjectOfType<HireSquadTutorial>().EnforceSquadMemberSelection();
        setBuySelectButton(index);
    }
    /// <summary>
    /// Same purchase as onSquadSelect1 for member 1. After paying, an unfinished squad-change
    /// tutorial is moved on to its play step.
    /// </summary>
    public void onSquadSelect2()
    {
        index = 1;
        if (squadDetails[index].isCostGold)
        {
            if (ServerPreference.GetGold() >= SquadMembersStats.getInstance().getSquadMembersPriceGold(index))
            {
                ServerPreference.AddGold((int)(-SquadMembersStats.getInstance().getSquadMembersPriceGold(index)));
                Constants.setPlayerCoins(ServerPreference.GetGold());
                squadPurchaseDone = true;
            }
        }
        else
        {
            if (ServerPreference.GetCash() >= SquadMembersStats.getInstance().getSquadMembersPriceCash(index))
            {

                ServerPreference.AddCash((int)(-SquadMembersStats.getInstance().getSquadMembersPriceCash(index)));
                Constants.setPlayerCash(ServerPreference.GetCash());
                squadPurchaseDone = true;
            }
        }

        if (squadPurchaseDone)
        {
            SquadSelectScreen.MoveToPostion(1, false, 0.1f);
            SquadCharactersScreen.MoveToPostion(0, false, 0.1f);
            SquadScreen.MoveToPostion(0, false, 0.1f);

            if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial())
					FindObjectOfType<HireSquadTutorial>().enforcePlay();
            PreferenceManager.setSquad(1, true);
            squadPurchaseDone = false;

        }
    }
    /// <summary>
    /// Same display steps for member 2.
    /// </summary>
    public void onSquadCharacter3()
    {
        index = 2;
        foreach (SquadMemberMenuData SMD in squadDetails)
        {
            SMD.SquadMember.SetActive(false);
        }
        squadMemberName.text = squadDetails[index].Name;
        Speciality.text = squadDetails[index].Speciality;
        BIO.text = squadDetails[index].BIO;
        squadDetails[index].SquadMember.SetActive(true);
        SquadCharactersScreen.MoveToPostion(1, false, 0.1f);
        SquadSelectScreen.MoveToPostion(0, false, 0.1f);
        setBuySelectButton(index);
    }
    /// <summary>
    /// Same purchase for member 2, including the tutorial play step.
    /// </summary>
    public void onSquadSelect3()
    {
        index = 2;
        if (squadDetails[index].isCostGold)
        {
            if (ServerPreference.GetGold() >= SquadMembersStats.getInstance().getSquadMembersPriceGold(index))
            {
                ServerPreference.AddGold((int)(-SquadMembersStats.getInstance().getSquadMembersPriceGold(index)));
                Constants.setPlayerCoins(ServerPreference.GetGold());
                squadPurchaseDone = true;
            }
        }
        else
        {
            if (ServerPreference.GetCash() >= SquadMembersStats.getInstance().getSquadMembersPriceCash(index))
            {

                ServerPreference.AddCash((int)(-SquadMembersStats.getInstance().getSquadMembersPriceCash(index)));
                Constants.setPlayerCash(ServerPreference.GetCash());
                squadPurchaseDone = true;
            }
        }

        if (squadPurchaseDone)
        {
            SquadSelectScreen.MoveToPostion(1, false, 0.1f);
            SquadCharactersScreen.MoveToPostion(0, false, 0.1f);
            SquadScreen.MoveToPostion(0, false, 0.1f);

            if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial())
					FindObjectOfType<HireSquadTutorial>().enforcePlay();
            PreferenceManager.setSquad(2, true);
            squadPurchaseDone = false;

        }
    }
    /// <summary>
    /// Same display steps for member 3.
    /// </summary>
    public void onSquadCharacter4()
    {
        index = 3;
        foreach (SquadMemberMenuData SMD in squadDetails)
        {
            SMD.SquadMember.SetActive(false);
        }
        squadMemberName.text = squadDetails[index].Name;
        Speciality.text = squadDetails[index].Speciality;
        BIO.text = squadDetails[index].BIO;
        squadDetails[index].SquadMember.SetActive(true);
        SquadCharactersScreen.MoveToPostion(1, false, 0.1f);
        SquadSelectScreen.MoveToPostion(0, false, 0.1f);
        setBuySelectButton(index);
    }

    /// <summary>
    /// Same purchase for member 3, including the tutorial play step.
    /// </summary>
    public void onSquadSelect4()
    {
        index = 3;
        if (squadDetails[index].isCostGold)
        {
            if (ServerPreference.GetGold() >= SquadMembersStats.getInstance().getSquadMembersPriceGold(index))
            {
                ServerPreference.AddGold((int)(-SquadMembersStats.getInstance().getSquadMembersPriceGold(index)));
                Constants.setPlayerCoins(ServerPreference.GetGold());
                squadPurchaseDone = true;
            }
        }
        else
        {
            if (ServerPreference.GetCash() >= SquadMembersStats.getInstance().getSquadMembersPriceCash(index))
            {

                ServerPreference.AddCash((int)(-SquadMembersStats.getInstance().getSquadMembersPriceCash(index)));
                Constants.setPlayerCash(ServerPreference.GetCash());
                squadPurchaseDone = true;
            }
        }

        if (squadPurchaseDone)
        {
            SquadSelectScreen.MoveToPostion(1, false, 0.1f);
            SquadCharactersScreen.MoveToPostion(0, false, 0.1f);
            SquadScreen.MoveToPostion(0, false, 0.1f);

            if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial())
					FindObjectOfType<HireSquadTutorial>().enforcePlay();
            PreferenceManager.setSquad(3, true);
            squadPurchaseDone = false;

        }
    }
    /// <summary>
    /// Ownership comes from the argument i, while the currency icon reads the index field. Every
    /// caller in this file passes index, so both describe the same member.
    /// </summary>
    public void setBuySelectButton(int i)
    {
        bool done = PreferenceManager.getSquad(i);
        if (done)
        {
            squadSelect.SetActive(true);
            squadBuy.SetActive(false);
        }
        else
        {
            squadSelect.SetActive(false);
            squadBuy.SetActive(true);
        }
        if (squadDetails[index].isCostGold)
        {
            BuyGoldIcon.SetActive(true);
            BuyCashIcon.SetActive(false);
        }
        else
        {
            BuyGoldIcon.SetActive(false);
            BuyCashIcon.SetActive(true);
        }
    }
    public void moveGameModesScreenAway()
	{
        // Sends the mode list to its off position.
        LevelModes.MoveToPostion(1, false, 2f);
	}
	/// <summary>
	/// Marks the leaderboard as open and slides it in. The pushed undo clears the flag and slides
	/// it out. It then asks the leaderboard to show its daily view.
	/// </summary>
	void LoadLeaderboard()
	{
		isLeaderboardView = true;
		Leaderboard.InAnimation();
		MenuAct pop = new MenuAct();
		pop.MenuPop += () => { isLeaderboardView = false; Leaderboard.OutAnimation(); };
		PushMenuAct(pop);
		Leaderboard.GetComponent<LeaderboardViewHandler>().OnDailyPressed();
	}

	/// <summary>
	/// Blocks input for two seconds after a selection. Any pending call is cancelled first, so
	/// rapid taps restart the two seconds instead of unblocking early.
	/// </summary>
	public void ItemSelected()
    {
        ignoreInput = true;
        CancelInvoke("SelectionAnimationEnded");
        Invoke("SelectionAnimationEnded", 2f);
    }

    private void SelectionAnimationEnded()
    {
        ignoreInput = false;
    }

    /// <summary>
    /// Endless loop that shows the message with one, two and three dots, a second apart. When
    /// connectingScreenTxt is null it yields one frame instead, so the loop never runs without
    /// yielding.
    /// </summary>
    private IEnumerator LoadingAnim()
    {
        while (true)
        {
            if (connectingScreenTxt != null)
            {
                connectingScreenTxt.text = messageToShowOnConnectionScreen + ".";
                yield return new WaitForSeconds(1f);
            }
            else
            {
                yield return null;
            }
            if (connectingScreenTxt != null)
            {
                connectingScreenTxt.text = messageToShowOnConnectionScreen + "..";
                yield return new WaitForSeconds(1f);
            }
            else
            {
                yield return null;
            }
            if (connectingScreenTxt != null)
            {
                connectingScreenTxt.text = messageToShowOnConnectionScreen + "...";
                yield return new WaitForSeconds(1f);
            }
            else
            {
                yield return null;
            }
        }
    }

   
    public void ShowConnectingScreen(string mesage)
    {
    }

    public void HideConnectingScreen()
    {
    }

    /// <summary>
    /// Subscribes to the static purchase events while the menu is enabled. OnDisable removes the
    /// same handlers, so a disabled or destroyed menu is not called back.
    /// </summary>
    void OnEnable()
    {

        InAppHandler.AdStatusRecieved += AdStatus;
        InAppHandler.CashPurchased += updateCash;
        StartCoroutine(CheckAdLoad());
    }
    void OnDisable()
    {
      
        InAppHandler.AdStatusRecieved -= AdStatus;
        InAppHandler.CashPurchased -= updateCash;
    }
    void hideTapdaqAd()
    {
    }
    void showTapdaqAd()
    {
      }


    void Update()
    {
    }
    public void reloadCash()
    {
        // Both balances are redrawn from Constants; concatenating with an empty string turns the
        // numbers into text.
        coinCurrency.text = "" + Constants.getPlayerCoins();
        cashCurrency.text = "" + Constants.getPlayerCash();
    }
    /// <summary>
    /// A true status marks ads as removed and hides the banner; false changes nothing.
    /// </summary>
    void AdStatus(bool status)
    {
        print("Ad Status = " + status.ToString());
        if (status)
        {
            PreferenceManager.AdsRemoved = true;
            AdManager.hideAdmob();

        }
    }
    /// <summary>
    /// Logs the amount, then redraws both balances from Constants.
    /// </summary>
    void updateCash(int c)
    {
        print("Coins bought" + c.ToString());
        reloadCash();
    }



    /// <summary>
    /// Opens the gun shop. It marks the store as entered from the menu, sets the current scene to
    /// STORE, sends the main panels off at once and brings the store parts on, with the last
    /// argument stepped 0.5, 0.6 and 0.7. During the tutorial it also hides the first tutorial step
    /// and shows the second.
    /// </summary>
    public void OnStoreButtonPressed()
    {

        ItemSelected();
        Constants.StoreFromMenu = true;
        SwapOutBtn.GetComponent<ScaleAnimation>().enabled = false;
        Constants.Current_Scene = Constants.Android_Scene.STORE;

        Main2.MoveToPostion(1, false, 0f);
        GunsModel.MoveToPostion(1, false, 0f);
        CategoryUpgradeSection.MoveToPostion(1, false, 0f);

        StoreCategoryBottom.MoveToPostion(0, false, 0.5f);
        StoreTitle.MoveToPostion(0, false, 0.6f);
        OffersButtons.MoveToPostion(0, false, 0.7f);
        Constants.EventFlowString = "Gunshop";
        Constants.ReportEventFlowString();
		// EventFlowString2 builds up a colon-separated trail of screens, and the whole trail is
		// logged each time.
		Constants.EventFlowString2 += ":Gunshop";
		SingeltonBase<GAManager>.Instance.LogDesignEvent (Constants.EventFlowString2);
        if (Constants.isComingFromTutorial)
        {
            tutorialFlow1.MoveToPostion(1, true, 0.5f);
            tutorialFlow2.gameObject.SetActive(true);
            tutorialFlow2.MoveToPostion(0, false, 0.9f);
        }
    }
    /// <summary>
    /// Pops the current entry first, which at the root plays the bottom bar's out animation. It
    /// then pushes an undo that brings the bottom bar back when the mode list closes.
    /// </summary>
    public void OnPlayNew()
    {
        PopMenuAct();
        MenuAct pop = new MenuAct();
        MainMenuBottomBar.OutAnimation();
        BackButton.InAnimation();
        LevelModes.InAnimation();
        pop.MenuPop += () =>
        {
            LevelModes.OutAnimation();
            BackButton.OutAnimation();
            MainMenuBottomBar.InAnimation();
        };
        PushMenuAct(pop);

    }

    /// <summary>
    /// Handles Play. The two tutorial branches start a scene load but do not return, so the rest of
    /// the method still runs in the same call. It then opens the mission mode screen and, unless a
    /// load is scheduled or a server call is pending, checks energy. Enough energy starts the
    /// server sync; too little opens the energy panel.
    /// </summary>
    public void OnPlayButtonPressed()
    {
        ItemSelected();
		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Play", "MainMenu");
		// First run without the game tutorial: the target is DragonScene1, loaded through
		// LoadingScene.
		if (!PreferenceManager.getGameTutorialShowin())
		{

			SwitchScreenScript.Target = "DragonScene1";
			Application.LoadLevel("LoadingScene");


		}

        // With both the menu and gameplay tutorials unfinished, level 0 is selected and loaded as
        // a Level type. This needs a Sniper3DLevelManager in the scene.
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughMenuTutorial())
            if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())

            {
                Constants.EventTutorialString += ":TapPlay";
                Constants.LogGAEvent(Constants.EventTutorialString);
                Constants.LevelType = Sniper3DLevelWindow.LevelType.Level.ToString();
                SwitchScreenScript.Target = "Level0";
                FindObjectOfType<Sniper3DLevelManager>().LevelSelected(0);
                Application.LoadLevel("LoadingScene");
            }



        Constants.LevelSwitchFromMenu = true;
		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":MissionScreen", ":Play");
		// Needs a Sniper3DLevelManager in the scene. It hides locked levels and scrolls to the
		// current one before the mode panel slides on.
		Sniper3DLevelManager handler = FindObjectOfType<Sniper3DLevelManager>();
        handler.AvoidLockedLevelShow();
        handler.ScrollToCurrent();
        MainMenuBottomBar.MoveToPostion(1, false, 0f);
        BackButton.MoveToPostion(0, false, 1f);
        LevelModes.MoveToPostion(0, false, 0.5f);
        SwapOutBtn.GetComponent<ScaleAnimation>().enabled = false;

        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughMenuTutorial())
        {
            FindObjectOfType<Sniper3DMenuTutorialManager>().DisableAll();
            Constants.AppendAndLog(ref Constants.EventTutorialString, ":TapStart");



        }
        // A scene load is already scheduled after a successful start, so the method stops here.
        if (loadingEnergy)
            return;

        // GA_HasStarted means a mission-start call is pending, so only the first tap logs Start
        // and goes on.
        if (!GA_HasStarted)
        {
			Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Start", ":Play");
		}
        else
            return;

        if (Constants.isComingFromTutorial)
        {
            Constants.isComingFromTutorial = false;
            PreferenceManager.setGameTutorialShown();

        }


        // GA_HasStarted is set before the call and cleared in its callback, so further taps return
        // above until the server answers.
        if (EnergyManager.HasEnoughEnergyToPlay())
        {
			Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":LoadingStart", ":Play");
			Debug.Log("Current Gun" + PreferenceManager.getSelectedGun());
            GA_HasStarted = true;
            LoadGameAfterAllChecks();
        }
        else
        {
            OnEnergyPressed();
        }
        // A requested gun shop visit opens the store for any level type but Survival and clears
        // the request. This needs a NewStoreScript in the scene.
        if (Constants.GotoGunshop && !Constants.LevelType.Equals(Sniper3DLevelWindow.LevelType.Survival.ToString()))
        {
            FindObjectOfType<NewStoreScript>().ToGunShop();
            Constants.GotoGunshop = false;
            return;
        }
        return;

   if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughMenuTutorial())
   {
       FindObjectOfType<Sniper3DMenuTutorialManager>().DisableAll();
     Constants.AppendAndLog(ref Constants.EventTutorialString, ":TapStart");



   }
   if (loadingEnergy)
       return;

   if (!GA_HasStarted)
   {
		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Start", ":Play");
	}
   else
       return;

   if (Constants.isComingFromTutorial)
   {
       Constants.isComingFromTutorial = false;
       PreferenceManager.setGameTutorialShown();
       PlayServicesManager.UnlockAchievement("YOUR_CADET_ACHIEVEMENT_ID");

   }



   if (EnergyManager.HasEnoughEnergyToPlay())
   {
			Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":LoadingStart", ":Play");
			Debug.Log("Current Gun" + PreferenceManager.getSelectedGun());
       GA_HasStarted = true;
       LoadGameAfterAllChecks();
   }
   else
   {
       OnEnergyPressed();
   }

   if (Constants.GotoGunshop)
   {
       FindObjectOfType<NewStoreScript>().ToGunShop();
       Constants.GotoGunshop = false;
       return;
   }

   if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughMenuTutorial())
   {
       FindObjectOfType<Sniper3DMenuTutorialManager>().DisableAll();
     Constants.AppendAndLog(ref Constants.EventTutorialString, ":TapStart");



   }
   if (loadingEnergy)
       return;

   if (!GA_HasStarted)
   {
		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Start", ":Play");
	}
   else
       return;

   if (Constants.isComingFromTutorial)
   {
       Constants.isComingFromTutorial = false;
       PreferenceManager.setGameTutorialShown();
       PlayServicesManager.UnlockAchievement("YOUR_CADET_ACHIEVEMENT_ID");

   }



   if (EnergyManager.HasEnoughEnergyToPlay())
   {
			Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":LoadingStart", ":Play");
			Debug.Log("Current Gun" + PreferenceManager.getSelectedGun());
       GA_HasStarted = true;
       LoadGameAfterAllChecks();
   }
   else
   {
       OnEnergyPressed();
   }
    }

    /// <summary>
    /// Reports the mission start to the server with current energy, health and the selected level.
    /// Success spends energy and schedules the scene; NotEnoughEnergy opens the energy panel; any
    /// other code shows the error screen, whose retry calls this method again.
    /// </summary>
    void LoadGameAfterAllChecks()
    {
		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":CallSent", ":Play");
		ServerCallHandler.SyncMissionStart(this, EnergyManager.EnergyValue, HealthManager.HealthValue, 3, 1, Constants.Selected_Level, (code, msg) =>
        {
            switch (code)
            {
                case ServerConstants.ResponceStatusCodes.Success:
                    {
                        AllChecksSuccessfullLoadGameplay();
						Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":CallReceiveSuccess", ":Play");
						Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":LoadingEnd", ":Play");



					}
                    break;
                case ServerConstants.ResponceStatusCodes.NotEnoughEnergy:
                    OnEnergyPressed();
                    break;
                default:
                    errorScreen.ShowErrorScreen(msg, () =>
                    {
                        LoadGameAfterAllChecks();
                    });
					Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":CallReceiveFail", ":Play");
					break;
            }
            // Cleared after every response, so Play works again unless a load was scheduled.
            GA_HasStarted = false;
            HideConnectingScreen();
        });
    }

    /// <summary>
    /// Plays the energy sound, spends energy, animates the bar and waits three seconds before
    /// loadGameplayScene. loadingEnergy ends up true, so Play taps during those three seconds
    /// return early.
    /// </summary>
    void AllChecksSuccessfullLoadGameplay()
    {
        Methods.playSound(energyConsumedSound);
        EnergyManager.UseEnergy();
        loadingEnergy = false;
        ReduceEnergyWithAnim();
        Invoke("loadGameplayScene", 3f);
        loadingEnergy = true;

    }
    /// <summary>
    /// Shrinks the bar's X scale to the new EnergyPercentage over 0.5 s. At the same time it
    /// squashes Y to half and back in two 0.25 s steps. It then plays the Animation on the bar's
    /// first child, which must exist.
    /// </summary>
    void ReduceEnergyWithAnim()
    {
        LeanTween.scaleX(EnergyBar.gameObject, EnergyManager.EnergyPercentage, 0.5f);
        LeanTween.scaleY(EnergyBar.gameObject, 0.5f, 0.25f).setOnComplete(() => {
            LeanTween.scaleY(EnergyBar.gameObject, 1f, 0.25f);

        });
        EnergyBar.transform.GetChild(0).GetComponent<Animation>().Play();

    }

    void MakeEnergyBarDisappear()
    {

        // Picks the bar for the last energy point: with EnergyValue 3 it shrinks energyBars[2] to
        // zero over one second. EnergyValue must be between 1 and the array length, or the index
        // is out of range.
        iTween.ScaleTo(energyBars[(int)EnergyManager.EnergyValue - 1], new Vector3(0, 0, 1), 1f);
        
      
    }

    /// <summary>
    /// Logs the level and sets the scene target; the DragonScene name is always replaced below. Any
    /// type but Survival uses the type name plus the zero-based level, so type Level with
    /// Selected_Level 3 gives Level2. Survival always loads SurvivalLevel.
    /// </summary>
    void loadGameplayScene()
    {
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + Constants.Selected_Level);
		SwitchScreenScript.Target = "DragonScene" + Constants.Selected_Level;
        LevelsType = Constants.LevelType;
        if (LevelsType != Sniper3DLevelWindow.LevelType.Survival.ToString())
        {
            SwitchScreenScript.Target = LevelsType + (Constants.Selected_Level - 1);
        }
        else
            SwitchScreenScript.Target = "SurvivalLevel";
        // The bullet counter is reset before LoadingScene loads the target.
        Constants.Bullet_Fired = 0;
        Application.LoadLevel("LoadingScene");




    }



    /// <summary>
    /// Opens options. The bottom bar goes off, the back button and options come on, then the
    /// background, and once the background tween finishes the environment camera is turned off. The
    /// undo reverses these and turns the camera back on. It is pushed on MainMenuManager.Instance's
    /// stack, not on _menuActStack.
    /// </summary>
    private void OnOptionsPressed()
    {
        ItemSelected();
        MainMenuBottomBar.MoveToPostion(1, false, 0f);
        BackButton.MoveToPostion(0, false, 1f);
        OptionsMenu.MoveToPostion(0, false, 0.5f);
        BG.MoveToPostion(0, false, 0.25f, delegate {
            environmentCamera.gameObject.SetActive(false);
        });
        MenuAct pop = new MenuAct();
        pop.MenuPop += () =>
        {
            OptionsMenu.OutAnimation();
            BackButton.OutAnimation();
            MainMenuBottomBar.InAnimation();
            environmentCamera.gameObject.SetActive(true);
        };
        MainMenuManager.Instance.PushMenuAct(pop);
       
    }



    /// <summary>
    /// Opens the in-app screen and logs the Offers step.
    /// </summary>
    public void OnOffersPressed()
    {
        ItemSelected();
        OnAdCoinsPressed();
		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Offers", ":Play");




    }
    /// <summary>
    /// Slides the in-app screen in and pushes an undo that slides it out.
    /// </summary>
    public void OnAdCoinsPressed()
    {
        IAPScreen.InAnimation();
        MenuAct pop = new MenuAct();
        pop.MenuPop += () =>
        {
            IAPScreen.OutAnimation();
        };
        PushMenuAct(pop);
    }

    /// <summary>
    /// Needs an IAPScreenManager in the scene.
    /// </summary>
    public void OnCash()
    {
        FindObjectOfType<IAPScreenManager>().onDirectCash();
    }
    public void OnCoins()
    {
        FindObjectOfType<IAPScreenManager>().onDirectCoins();
    }

    private void OnStarterPressed()
    {

    }

    /// <summary>
    /// Undoes the newest screen on this component's stack.
    /// </summary>
    public void OnBackButtonPressed()
    {
        PopMenuAct();
    }
    /// <summary>
    /// Same guarded start as the second half of OnPlayButtonPressed, without the screen changes or
    /// the tutorial level loads. When returning from the tutorial, it also marks the game tutorial
    /// as shown and unlocks an achievement.
    /// </summary>
    public void OnPlayButtonPressedNew()
    {


        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughMenuTutorial())
        {
            FindObjectOfType<Sniper3DMenuTutorialManager>().DisableAll();
            Constants.AppendAndLog(ref Constants.EventTutorialString, ":TapStart");



        }

        if (loadingEnergy)
            return;

        if (!GA_HasStarted)
        {
			Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Start", ":Play");
		}
        else
            return;

        if (Constants.isComingFromTutorial)
        {
            Constants.isComingFromTutorial = false;
            PreferenceManager.setGameTutorialShown();
            PlayServicesManager.UnlockAchievement("YOUR_CADET_ACHIEVEMENT_ID");

        }



        if (EnergyManager.HasEnoughEnergyToPlay())
        {
			Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":LoadingStart", ":Play");
			Debug.Log("Current Gun" + PreferenceManager.getSelectedGun());
            GA_HasStarted = true;
            LoadGameAfterAllChecks();
        }
        else
        {
            OnEnergyPressed();
        }


    }



    /// <summary>
    /// Flips the saved sound setting, copies it into Methods.isSoundEnabled for runtime checks and
    /// updates the label.
    /// </summary>
    public void OnSoundsPressed()
    {
        if (PreferenceManager.getSoundStatus())
        {
            PreferenceManager.setSoundStatus(false);
            Methods.isSoundEnabled = false;
            soundLabel.text = "Sounds / Off";
        }
        else
        {
            PreferenceManager.setSoundStatus(true);
            Methods.isSoundEnabled = true;
            soundLabel.text = "Sounds / On";
        }
    }
    /// <summary>
    /// Same toggle for music, which also stops or starts the AudioSource on the BG object.
    /// </summary>
    public void OnMusicPressed()
    {
        if (PreferenceManager.getMusicStatus())
        {
            PreferenceManager.setMusicStatus(false);
            Methods.isMusicEnabled = false;
            musicLabel.text = "Music / Off";
            Methods.stopMusic(BG.GetComponent<AudioSource>());
        }
        else
        {
            PreferenceManager.setMusicStatus(true);
            Methods.isMusicEnabled = true;
            musicLabel.text = "Music / On";
            Methods.playMusic(BG.GetComponent<AudioSource>());
        }
    }
    /// <summary>
    /// Flips the saved notification setting and updates its label.
    /// </summary>
    public void OnNotificationPressed()
    {
        if (PreferenceManager.getNotificationStatus())
        {
            PreferenceManager.setNotificationStatus(false);
            notificationLabel.text = "Notification / Off";
        }
        else
        {
            PreferenceManager.setNotificationStatus(true);
            notificationLabel.text = "Notification / On";
        }
    }

    void OnRemoveAdsPressed()
    {
        InAppHandler.Purchase_AdRemoval();
    }
    public void OnFBLikePressed()
    {
        Application.OpenURL("https://www.facebook.com/NorthwindStudio");
    }
    public void OnRestorePressed()
    {
        InAppHandler.RestorePurchases();
    }

    /// <summary>
    /// Opens the health panel and blocks input without pushing an undo. OnHealthRefillCanceled is
    /// what closes it.
    /// </summary>
    public void OnHealthPressed()
    {
        ItemSelected();
        isHealthView = true;
        Health.MoveToPostion(0, false, 0f);
    }
    /// <summary>
    /// Buys an energy refill, item 2 on the server, only with at least 10 coins and energy below
    /// full. Success refills, redraws balances from Constants, closes the panel and plays the
    /// sound. Failure shows the error screen, whose retry repeats this request. With fewer than 10
    /// coins the in-app panel opens instead; with full energy nothing happens.
    /// </summary>
    public void OnEnergyRefillPressed()
    {
        if (Constants.getPlayerCoins() >= 10 && EnergyManager.EnergyPercentage < 1)
        {
            ServerCallHandler.BuyRefill(this, 2, (code, msg, itemID) =>
            {
                switch (code)
                {
                    case ServerConstants.ResponceStatusCodes.Success:
                        EnergyManager.FillEnergy();
                        reloadCash();
                        OnEnergyRefillCanceled();
                        Methods.playSound(energyRefillSound);
                        break;

                    default:
                        errorScreen.ShowErrorScreen(msg, () =>
                        {
                            OnEnergyRefillPressed();
                        });
                        break;



                }
                HideConnectingScreen();
            });
        }
        else
        {
            if (Constants.getPlayerCoins() < 10)
            {
                StorePrefab.ShowInAppPanel(true);
                OnEnergyRefillCanceled();
                Constants.EventFlowString = string.Empty;
            }
        }
    }

    /// <summary>
    /// Same flow for health as item 1, with two differences: the 10 coins are also taken from
    /// Constants before the redraw, and ShowConnectingScreen is called after the request is sent.
    /// </summary>
    public void OnHealthRefillPressed()
    {
        if (Constants.getPlayerCoins() >= 10 && HealthManager.HealthPercentage < 1)
        {



            ServerCallHandler.BuyRefill(this, 1, (code, msg, itemID) =>
            {
                switch (code)
                {
                    case ServerConstants.ResponceStatusCodes.Success:
                        HealthManager.FillHealth();
                        Constants.decrementPlayerCoins(10);
                        reloadCash();
                        OnHealthRefillCanceled();
                        break;

                    default:
                        errorScreen.ShowErrorScreen(msg, () =>
                        {
                            OnHealthRefillPressed();
                        });
                        break;

                }
                HideConnectingScreen();
            });
            ShowConnectingScreen("Refilling");

        }
        else
        {
            if (Constants.getPlayerCoins() < 10)
            {
                StorePrefab.ShowInAppPanel(true);
                OnHealthRefillCanceled();
                Constants.EventFlowString = string.Empty;
            }
        }

    }

    /// <summary>
    /// Closing the energy panel also clears the input block that OnEnergyPressed set.
    /// </summary>
    public void OnEnergyRefillCanceled()
    {
        ignoreInput = false;
        Energy.MoveToPostion(1, false, 0f);


    }
    public void OnHealthRefillCanceled()
    {
        Health.MoveToPostion(1, false, 0f);
    }

    /// <summary>
    /// CURRENT_EPISODE counts from one while SelectedEpisode indexes LevelsSerial from zero.
    /// LevelsSerial therefore needs at least four entries for all four handlers. Only this episode
    /// logs a flow event.
    /// </summary>
    private void OnSerialHuntPressed1()
    {
        Constants.CURRENT_EPISODE = 1;

        ItemSelected();
        SelectedEpisode = 0;
        LevelsMain.MoveToPostion(1, false, 0f);
        LevelsSerial[SelectedEpisode].MoveToPostion(0, false, 0.25f);
		Constants.EventFlowString2 += ":MissionAreaStart1";
		SingeltonBase<GAManager>.Instance.LogDesignEvent (Constants.EventFlowString2);



    }

    private void OnSerialHuntPressed2()
    {
        Constants.CURRENT_EPISODE = 2;
        ItemSelected();
        SelectedEpisode = 1;
        LevelsMain.MoveToPostion(1, false, 0f);
        LevelsSerial[SelectedEpisode].MoveToPostion(0, false, 0.25f);



    }
    private void OnSerialHuntPressed3()
    {
        Constants.CURRENT_EPISODE = 3;
        ItemSelected();
        SelectedEpisode = 2;
        LevelsMain.MoveToPostion(1, false, 0f);
        LevelsSerial[SelectedEpisode].MoveToPostion(0, false, 0.25f);




    }
    private void OnSerialHuntPressed4()
    {
        Constants.CURRENT_EPISODE = 4;
        ItemSelected();
        SelectedEpisode = 3;
        LevelsMain.MoveToPostion(1, false, 0f);
        LevelsSerial[SelectedEpisode].MoveToPostion(0, false, 0.25f);




    }
    private void OnSpecialHuntPressed()
    {




    }
    /// <summary>
    /// Grants the one gold shown by ShowLevelUpScreen, redraws balances, refills energy and closes
    /// the panel, clearing the input block.
    /// </summary>
    public void OnLevelUpContinuePressed()
    {
        ignoreInput = false;
        ServerPreference.AddGold(1);
        reloadCash();
        EnergyManager.FillEnergy();
        LevelUp.MoveToPostion(1, false, 0f);
    }

    /// <summary>
    /// Blocks input, shows the new level with a reward of 1, refreshes the coin text and plays the
    /// level-up sound.
    /// </summary>
    private void ShowLevelUpScreen(int level)
    {
        ignoreInput = true;
        levelUpScreenVal.text = level.ToString();
        levelUpScreenReward.text = "1";
        coinCurrency.text = "" + Constants.getPlayerCoins();
        LevelUp.MoveToPostion(0, false, 0f);
        Methods.playSound(levelUpSound);
    }

    /// <summary>
    /// Campaign always sets episode 1; the mode list goes off and the main level list comes on.
    /// </summary>
    public void OnCampaignMode()
    {
        Constants.CURRENT_EPISODE = 1;
        LevelModes.MoveToPostion(1, false, 0.5f);
        LevelsMain.MoveToPostion(0, false, 0.5f);


    }
}
