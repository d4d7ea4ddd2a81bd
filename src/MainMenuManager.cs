/*
 * Drives main menu navigation by playing in and out tweens on panels. For each screen it opens, it
 * pushes a MenuAct whose MenuPop delegate plays the reverse tweens. OnBackButtonPressed pops the
 * newest act and runs that undo, so screens close in reverse opening order. Most button handlers
 * share a debounce: they clear canClick, and SetCanClick restores it after ClickWait seconds.
 * Start creates the stack and, for the "Menu" target, schedules InitiateMainMenu. That method
 * either builds the root menu act or restores level selection after gameplay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : SingeltonBase<MainMenuManager>
{
    public GameObject waitingBG;
    /// <summary>
    /// Undo stack of opened screens. It is created in Start, so PushMenuAct and PopMenuAct rely on
    /// Start having run first.
    /// </summary>
    private Stack<MenuAct> _menuActStack;

    public AnimateTweenUsingPositionArray MainMenuBottomBar;
    public AnimateTweenUsingPositionArray LevelScreenBottomBar;
    public NewStoreScript StoreMenu;
    public AnimateTweenUsingPositionArray BackButton;
    public AnimateTweenUsingPositionArray TopBar;
    public AnimateTweenUsingPositionArray BG;
    public AnimateTweenUsingPositionArray Energy;
    public AnimateTweenUsingPositionArray LevelsEpisode;
    public AnimateTweenUsingPositionArray LevelModes;
    public AnimateTweenUsingPositionArray RateUs;
    public AnimateTweenUsingPositionArray LevelUp;
    public AnimateTweenUsingPositionArray IAPScreen;
    bool isEnergyView;
    bool isHealthView;
    bool isLeaderboardView;
    public bool isIAPView;
    public TextMesh position;
    public TextMesh killCount;
    int leaderboardStatus;
    LevelData data;
    private bool ignoreInput;
    private bool isOnConnectingScreen;
    private IAPScreenManager IAPHandler;
    private bool isShowingConnectingForLeaderboard;
    private bool loadingEnergy;
    private bool GA_HasStarted = false;
    private string LevelsType;
    private int SelectedEpisode;
    /// <summary>
    /// Debounce window in seconds. A guarded handler clears canClick and SetCanClick restores it
    /// after this delay, so extra taps within one second are ignored.
    /// </summary>
    float ClickWait = 1f;
    bool canClick = true;
    /// <summary>
    /// Only this method and OnEnergyPressed write ignoreInput.
    /// </summary>
    public void SetIgnoreInput(bool flag)
    {
        ignoreInput = flag;
    }
    // Use this for initialization
    void Start()
    {
        _menuActStack = new Stack<MenuAct>();
        // InitiateMainMenu runs one second later through Invoke by method name, so renaming that
        // method breaks this call without a compile error.
        if (SwitchScreenScript.Target == "Menu")
        {
            Invoke("InitiateMainMenu", 1f);
        }
        canClick = true;
    }

    /// <summary>
    /// Waits one second, then finds the TapdaqBGEnablingScript object if waitingBG is unassigned
    /// and deactivates it. When neither exists, nothing happens.
    /// </summary>
    IEnumerator CheckAdLoad()
    {
        yield return new WaitForSeconds(1f);

        if (waitingBG == null && FindObjectOfType<TapdaqBGEnablingScript>())
        {
            waitingBG = FindObjectOfType<TapdaqBGEnablingScript>().gameObject;
        }

        
        if (waitingBG)
        {
            waitingBG.SetActive(false);
        }
        yield break;
    }

    /// <summary>
    /// Same entry as the Start path, but InitiateMainMenu runs after a three-second delay.
    /// </summary>
    public void LoadMenuItems()
    {
        if (SwitchScreenScript.Target == "Menu")
        {
            Invoke("InitiateMainMenu", 3f);
        }
    }
    /// <summary>
    /// The AdStatus subscription lives only while this object is enabled. The matching removal in
    /// OnDisable stops the static event from calling a disabled menu.
    /// </summary>
    private void OnEnable()
    {
        InAppHandler.AdStatusRecieved += AdStatus;
    }

    private void OnDisable()
    {
        InAppHandler.AdStatusRecieved -= AdStatus;
    }

    /// <summary>
    /// A true status sets PreferenceManager.AdsRemoved, which makes AdManager's guarded load and
    /// show methods return early, and then hides the banner. A false status changes nothing.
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

    public void InitiateMainMenu()
    {
        Constants.Bullet_Fired = 0;
        Constants.IsLevelSelected = false;
        // Returning from gameplay reopens level selection instead of building the root menu.
        if (Constants.isComingFromGameplay)
        {
            // The episode follows progress: a latest level of 10 gives episode 2, while 9 gives
            // episode 1.
            if (PreferenceManager.getLatestLevel() > 9)
            {
                Constants.CURRENT_EPISODE = 2;
            }
            else
            {
                Constants.CURRENT_EPISODE = 1;
            }
            // One act on the stack means only the root menu act is present. OnPlayNew pops it,
            // running its undo, and pushes the level-modes act. OnPlayNew is guarded by canClick,
            // so while a click delay is pending it does nothing.
            if (_menuActStack.Count == 1)
            {
                MainMenuBottomBar.OutAnimation();
                OnPlayNew();
                LevelModes.GetComponent<GameModes>().OnEpisode(Constants.CURRENT_EPISODE);
                TopBar.InAnimation();
            }
            else
            {
                LevelModes.GetComponent<GameModes>().OnEpisode(Constants.CURRENT_EPISODE);
                // Stack.Pop discards the newest act without invoking its MenuPop, so that act's
                // reverse tweens are not played.
                _menuActStack.Pop();
                TopBar.InAnimation();
                BackButton.InAnimation();
                MainMenuBottomBar.OutAnimation();
                LevelUp.GetComponent<LevelUpScript>().GetLevelUpPanel();
            }
            // Cleared so a later InitiateMainMenu takes the fresh-menu path.
            Constants.isComingFromGameplay = false;
        }
        else
        {
            StartCoroutine(CheckAdLoad());

            TopBar.InAnimation();
            MainMenuBottomBar.InAnimation();
            if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
            {
                // Pulses the first Button found under the bottom bar between scale 1.0 and 1.1 in
                // an endless ping-pong loop while the gameplay tutorial is incomplete. This class
                // never stops the loop.
                LeanTween.scale(MainMenuBottomBar.GetComponentInChildren<Button>().gameObject, Vector3.one * 1.1f, 0.5f).setLoopPingPong();
            }

            // Root act: popping it hides the main bottom bar.
            MenuAct _menuAct = new MenuAct();
            _menuAct.MenuPop += () =>
            {
                MainMenuBottomBar.OutAnimation();
            };

            PushMenuAct(_menuAct);
        }
    }

    public void PushMenuAct(MenuAct _menuAct)
    {
        _menuActStack.Push(_menuAct);
    }
    /// <summary>
    /// Pops the newest act and runs its undo. On an empty stack it returns without effect, so extra
    /// back presses do nothing.
    /// </summary>
    public void PopMenuAct()
    {
        if (_menuActStack.Count != 0)
        {
            MenuAct _menuAct = _menuActStack.Pop();
            _menuAct.PopMenu();
        }
        else
            return;
    }

    public void onRateUs()
    {
        if (canClick)
        {
            canClick = false;
            StartCoroutine(SetCanClick());
            RateUs.InAnimation();
            TopBar.OutAnimation();
            MenuAct _menuAct = new MenuAct();
            _menuAct.MenuPop += () =>
            {
                TopBar.InAnimation();

                RateUs.OutAnimation();
            };

            PushMenuAct(_menuAct);
        }
    }

    public void OnIAPGetCoins()
    {
        if (canClick)
        {
            canClick = false;
            StartCoroutine(SetCanClick());
            // IAPHandler is a field, so the MenuPop closure reads its value when the act is
            // popped, not when the act was created.
            IAPHandler = IAPScreen.GetComponent<IAPScreenManager>();
            IAPHandler.CoinsPanel.InAnimation();
            IAPHandler.CoinsButton.OutAnimation();
            IAPHandler.CashButton.OutAnimation();
            MenuAct _menuAct = new MenuAct();
            _menuAct.MenuPop += () =>
              {
                  IAPHandler.CoinsPanel.OutAnimation();
                  IAPHandler.CoinsButton.InAnimation();
                  IAPHandler.CashButton.InAnimation();
              };

            PushMenuAct(_menuAct);
        }
    }


    public void OnIAPGetCash()
    {
        if (canClick)
        {
            canClick = false;
            StartCoroutine(SetCanClick());
            IAPHandler = IAPScreen.GetComponent<IAPScreenManager>();
            IAPHandler.CashPanel.InAnimation();
            IAPHandler.CoinsButton.OutAnimation();
            IAPHandler.CashButton.OutAnimation();
            MenuAct _menuAct = new MenuAct();
            _menuAct.MenuPop += () =>
            {
                IAPHandler.CashPanel.OutAnimation();
                IAPHandler.CoinsButton.InAnimation();
                IAPHandler.CashButton.InAnimation();
            };

            PushMenuAct(_menuAct);
        }
    }
    public void hideTapdaqAd()
    {
        if (FindObjectOfType<NORRELIATapdaqHandler>())
        {
            FindObjectOfType<NORRELIATapdaqHandler>().CloseMenuAd();
        }
    }

    void showTapdaqAd()
    {
    }
    public void OnEnergyPressed()
    {
        if (canClick)
        {
            canClick = false;
            StartCoroutine(SetCanClick());
            // Refreshes the energy text only when that script exists; the block below runs either
            // way.
            if (FindObjectOfType<GetMoreEnergyScript>())
            {
                FindObjectOfType<GetMoreEnergyScript>().SetEnergyText();
            }
            {

                hideTapdaqAd();
                Energy.InAnimation();
                MenuAct _menuAct = new MenuAct();
                _menuAct.MenuPop += () =>
                {
                    Energy.OutAnimation();
                };

                PushMenuAct(_menuAct);
                // Input is flagged as ignored when the energy screen opens. Popping this act does
                // not reset the flag.
                ignoreInput = true;
            }
        }
    }


    public void OnEpisode( int EpisodeNo )
    {
        // The debounce is bypassed until the store gun-buying tutorial is done, so during that
        // tutorial repeated calls all go through.
        if (canClick || !Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
        {
            canClick = false;
            StartCoroutine(SetCanClick());
            hideTapdaqAd();
            LevelModes.OutAnimation();
            LevelsEpisode.InAnimation();
            LevelScreenBottomBar.InAnimation();
            // The chosen episode is stored globally. Popping the act does not restore the previous
            // value.
            Constants.CURRENT_EPISODE = EpisodeNo;

            MenuAct _menuAct = new MenuAct();
            _menuAct.MenuPop += () =>
            {
                LevelModes.InAnimation();
                LevelsEpisode.OutAnimation();
                LevelScreenBottomBar.OutAnimation();
            };


            PushMenuAct(_menuAct);
        }
    }

    public void OnLevelUpScreen()
    {
        // This handler is not debounced itself, yet it starts SetCanClick, which sets canClick
        // true after the delay even if another handler had just cleared it.
        StartCoroutine(SetCanClick());

        LevelUp.InAnimation();
        MenuAct _menuAct = new MenuAct();
        _menuAct.MenuPop += () =>
        {
            LevelUp.OutAnimation();
        };

        PushMenuAct(_menuAct);
    }


    public void moveGameModesScreenAway()
    {
        LevelModes.MoveToPostion(1, false, 2.0f);
    }

    public void OnStoreButtonPressed()
    {
        
        if (canClick)
        {
            
            canClick = false;
            StartCoroutine(SetCanClick());
            // Marks the store as opened from the menu before the store panels animate in.
            Constants.StoreFromMenu = true;
            LevelsEpisode.OutAnimation();
            StoreMenu.CategoryScreenUpgrdaesection.InAnimation();
            StoreMenu.GunsModel.InAnimation();
            StoreMenu.ButtonsCategorySection.InAnimation();
            StoreMenu.MachineBottomBar.InAnimation();
            MenuAct _menuAct = new MenuAct();
            _menuAct.MenuPop += () =>
            {
                LevelsEpisode.InAnimation();
                StoreMenu.MachineBottomBar.OutAnimation();
                StoreMenu.ButtonsCategorySection.OutAnimation();
                StoreMenu.GunsModel.OutAnimation();
                StoreMenu.CategoryScreenUpgrdaesection.OutAnimation();

            };
            StoreMenu.GetComponent<NewStoreScript>().OnMachineGun();
            PushMenuAct(_menuAct);
            Constants.EventFlowString = "Gunshop";
            Constants.ReportEventFlowString();
            
            // EventFlowString2 grows on each visit: a value "A" becomes "A:Gunshop", then
            // "A:Gunshop:Gunshop" after a second visit. The whole accumulated path is logged as a
            // design event.
            Constants.EventFlowString2 += ":Gunshop";
            SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventFlowString2);
		}
	}



    public void OnPlayNew()
    {
        if (canClick)
        {
            canClick = false;
            StartCoroutine(SetCanClick());

            Constants.PlayPressed = true;
            hideTapdaqAd();
            // Pops the current act first and runs its undo; for the root act, that hides the
            // bottom bar. The level-modes act then replaces it instead of stacking on top.
            PopMenuAct();
            MenuAct _menuAct = new MenuAct();
            MainMenuBottomBar.OutAnimation();
            BackButton.InAnimation();
            LevelModes.InAnimation();

            _menuAct.MenuPop += () =>
            {
                LevelModes.OutAnimation();
                BackButton.OutAnimation();
                MainMenuBottomBar.InAnimation();
            };


            PushMenuAct(_menuAct);
        }
    }


    public void OnAdCoinsPressed()
    {
        if (canClick)
        {
            canClick = false;
            StartCoroutine(SetCanClick());
            hideTapdaqAd();

            IAPScreen.InAnimation();
            MenuAct _menuAct = new MenuAct();
            _menuAct.MenuPop += () =>
            {
                IAPScreen.OutAnimation();
            };

            PushMenuAct(_menuAct);
        }

    }


    public void OnBackButtonPressed()
    {
        PopMenuAct();
    }


    /// <summary>
    /// Each guarded press starts its own instance. Overlapping instances each set canClick true
    /// when their own delay ends.
    /// </summary>
    IEnumerator SetCanClick()
    {
        yield return new WaitForSeconds(ClickWait);
        canClick = true;
        yield break;
    }


}
