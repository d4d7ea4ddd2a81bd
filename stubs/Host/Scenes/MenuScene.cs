// Stands in for the "Menu" scene: the menu manager, bars, episode and level screens, store, IAP, energy, level-up, rate-us, squad and options panels, and the menu tutorials.
using UnityEngine;
using UnityEngine.UI;
using Sniper3D.LevelWindow;

public static partial class Scenes
{
	[Scene("Menu")]
	static void Menu()
	{
		// A panel slides between its in (0) and out (1) positions; it starts out unless shown.
		AnimateTweenUsingPositionArray Panel(string name, GameObject parent = null, bool shown = false)
		{
			GameObject go = Kit.Obj(name, parent);
			go.transform.localPosition = shown ? Vector3.zero : new Vector3(0, 2000, 0);
			return Kit.Add<AnimateTweenUsingPositionArray>(go, t => t.positionTarget = new Vector3[] { Vector3.zero, new Vector3(0, 2000, 0) });
		}
		GameObject Button(string name, GameObject parent, UnityEngine.Events.UnityAction onClick)
		{
			GameObject go = Kit.Obj(name, parent);
			Kit.Add<Button>(go).onClick.AddListener(onClick);
			return go;
		}
		Text Label(string name, GameObject parent, string text = "")
		{
			return Kit.Add<Text>(Kit.Obj(name, parent), t => t.text = text);
		}
		TextMesh Mesh(string name, GameObject parent)
		{
			return Kit.Add<TextMesh>(Kit.Obj(name, parent));
		}
		Image Bar(string name, GameObject parent)
		{
			return Kit.Add<Image>(Kit.Obj(name, parent));
		}
		GameObject Hidden(string name, GameObject parent)
		{
			return Kit.Obj(name, parent, null, false);
		}

		// Top and bottom bars, back button
		AnimateTweenUsingPositionArray topBar = Panel("TopBar");
		TopBarScript top = Kit.Add<TopBarScript>(topBar.gameObject, t => {
			t._PlayerCoins = Label("PlayerCoins", topBar.gameObject);
			t._PlayerCash = Label("PlayerCash", topBar.gameObject);
			t._LevelupValue = Label("LevelupValue", topBar.gameObject);
			t._LevelupBar = Bar("LevelupBar", topBar.gameObject);
			t._EnergyBar = Bar("EnergyBar", topBar.gameObject);
			t.energyConsumedSound = Kit.Add<AudioSource>(topBar.gameObject);
		});
		Button("EnergyButton", topBar.gameObject, top.OnEnergyPressed);
		Button("AddCoinsButton", topBar.gameObject, top.OnAddCoinsButtonPressed);

		AnimateTweenUsingPositionArray bottomBar = Panel("MainMenuBottomBar");
		BottomBarScript bottom = Kit.Add<BottomBarScript>(bottomBar.gameObject);
		Button("PlayButton", bottomBar.gameObject, bottom.onPlay);

		AnimateTweenUsingPositionArray backButton = Panel("BackButton");
		Kit.Add<Button>(backButton.gameObject).onClick.AddListener(Kit.Add<BackButtonScript>(backButton.gameObject).OnBack);

		AnimateTweenUsingPositionArray bg = Panel("BG", null, true);
		Kit.Add<AudioSource>(bg.gameObject);

		// Episodes: one panel per episode of the level manager's episode info
		AnimateTweenUsingPositionArray levelModes = Panel("LevelModes");
		GameObject episodeContent = Kit.Obj("EpisodeContent", levelModes.gameObject);
		GameObject episodePanel = Kit.Prefab("EpisodePanel");
		Kit.Add<Button>(episodePanel);
		Kit.Add<EpisodePanelData>(episodePanel, e => {
			e.Title = Label("Title", episodePanel);
			e.ActivePanel = Hidden("Active", episodePanel);
			e.InActivePanel = Kit.Obj("Locked", episodePanel);
			e.ActiveImage = Bar("ActiveImage", e.ActivePanel);
			e.InactiveImage = Bar("InactiveImage", e.InActivePanel);
			e._EpisodeImages = new Sprite[] { new Sprite(), new Sprite() };
		});
		Kit.Add<GameModes>(levelModes.gameObject, g => { g.ContentPanel = episodeContent; g.EpisodePanelPrefab = episodePanel; });

		// The episode's level list, its play pane and bottom bar
		AnimateTweenUsingPositionArray levelsEpisode = Panel("LevelsEpisode");
		GameObject levelsContent = Kit.Obj("LevelsContent", levelsEpisode.gameObject);
		GameObject levelWindow = Kit.Prefab("LevelWindow");
		Kit.Add<Button>(levelWindow);
		Kit.Add<Sniper3DLevelWindow>(levelWindow, w => { w.Title = Label("Title", levelWindow); w.LockedPanel = Kit.Obj("Locked", levelWindow); });
		GameObject levelManager = Kit.Obj("LevelManager");
		Sniper3dEpisodeInfo episodes = Kit.Data(Kit.Add<Sniper3dEpisodeInfo>(levelManager), "Sniper3dEpisodeInfo");
		Kit.Add<Sniper3DLevelManager>(levelManager, m => {
			m._EpisodeInfo = episodes;
			m.LevelWindowPrefab = levelWindow;
			m.LevelsContent = (RectTransform)levelsContent.transform;
		});
		Button("LevelPlayButton", levelsEpisode.gameObject, Kit.Add<LevelPlayScript>(levelsEpisode.gameObject).OnLevelPlay);
		AnimateTweenUsingPositionArray levelBottomBar = Panel("LevelScreenBottomBar");
		Button("StoreButton", levelBottomBar.gameObject, Kit.Add<LevelScreenBottomBarScript>(levelBottomBar.gameObject).OnStoreButton);

		// Energy, level-up and rate-us panels
		AnimateTweenUsingPositionArray energy = Panel("Energy");
		GetMoreEnergyScript getEnergy = Kit.Add<GetMoreEnergyScript>(energy.gameObject, e => {
			e.energy_req = Label("EnergyTime", energy.gameObject);
			e.EnergyFilledText = Kit.Add<Text>(Hidden("EnergyFull", energy.gameObject), t => t.text = "Energy is full").gameObject;
			e.EnergyNotFilledText = Kit.Add<Text>(Hidden("EnergyNotFull", energy.gameObject), t => t.text = "Refill energy for 10 gold").gameObject;
			e.energyRefillSound = Kit.Add<AudioSource>(energy.gameObject);
		});
		Button("RefillEnergyButton", energy.gameObject, getEnergy.OnEnergyRefillPressed);
		Button("CancelEnergyButton", energy.gameObject, getEnergy.OnCancel);

		AnimateTweenUsingPositionArray levelUp = Panel("LevelUp");
		LevelUpScript levelUpScript = Kit.Add<LevelUpScript>(levelUp.gameObject, l => {
			l._LevelNo = Label("LevelNo", levelUp.gameObject);
			l.levelUpReward = Label("LevelUpReward", levelUp.gameObject);
			l.levelUpSound = Kit.Add<AudioSource>(levelUp.gameObject);
		});
		Button("ProceedButton", levelUp.gameObject, levelUpScript.OnProceed);

		AnimateTweenUsingPositionArray rateUs = Panel("RateUs");
		Kit.Add<AudioSource>(rateUs.gameObject);
		RateUsScript rate = Kit.Add<RateUsScript>(rateUs.gameObject, r => r.self = rateUs);
		Button("RateYes", rateUs.gameObject, rate.OnYes);
		Button("RateMayBe", rateUs.gameObject, rate.OnMayBe);
		Button("RateDontShow", rateUs.gameObject, rate.OnDontShow);

		// In-app purchase screen: coins and cash tabs
		AnimateTweenUsingPositionArray iap = Panel("IAPScreen");
		IAPScreenManager iapManager = Kit.Add<IAPScreenManager>(iap.gameObject, m => {
			m.IAPScreen = iap;
			m.CoinsPanel = Panel("CoinsPanel", iap.gameObject);
			m.CashPanel = Panel("CashPanel", iap.gameObject);
			m.CoinsButton = Panel("CoinsButton", iap.gameObject, true);
			m.CashButton = Panel("CashButton", iap.gameObject, true);
			m.inAppPrices = new IAPScreenManager.InappProduct[0];
		});
		Kit.Add<Button>(iapManager.CoinsButton.gameObject).onClick.AddListener(iapManager.onGetCoins);
		Kit.Add<Button>(iapManager.CashButton.gameObject).onClick.AddListener(iapManager.onGetCash);
		Button("IAPBack", iap.gameObject, iapManager.onBACK);

		// The gun store
		GameObject storeObj = Kit.Obj("Store", null, "Store");
		GameObject guns = Kit.Obj("GunsModel", storeObj);
		GameObject buyGun = Kit.Obj("ButtonBuyGun", storeObj);
		Kit.Obj("Gold", buyGun);
		Kit.Obj("Cash", buyGun);
		GameObject levelNeeded = Kit.Obj("LevelNeeded", storeObj);
		Mesh("LvlNumber", levelNeeded);
		NewStoreScript store = Kit.Add<NewStoreScript>(storeObj, s => {
			s.txtPlayerCoins = Label("StoreCoins", storeObj, "0");
			s.txtPlayerCash = Label("StoreCash", storeObj, "0");
			s.LevelNeededGO = levelNeeded;
			s.MachineBottomBar = Panel("MachineBottomBar", storeObj);
			s.CategoryScreenUpgrdaesection = Panel("CategoryScreenUpgrdaesection", storeObj);
			s.GunsModel = Kit.Add<AnimateTweenUsingPositionArray>(guns, t => t.positionTarget = new Vector3[] { Vector3.zero, new Vector3(0, 2000, 0) });
			s.ButtonsCategorySection = Panel("ButtonsCategorySection", storeObj);
			s.LevelScreen = levelsEpisode;
			s.LevelScreen2 = levelModes;
			s.Guns = new GameObject[12];
			s.GunNames = new Text[12];
			for (int i = 0; i < 12; i++)
			{
				s.Guns[i] = Kit.Obj("GunModel" + (i + 1), guns);
				s.GunNames[i] = Label("GunName" + (i + 1), storeObj);
			}
			s.ButtonBuyGun = buyGun;
			s.ButtonquipGun = Kit.Obj("ButtonEquipGun", storeObj);
			s.EquippedTag = Kit.Add<Text>(Kit.Obj("EquippedTag", storeObj), t => t.text = "EQUIPPED").gameObject;
			s.DamageBar = Bar("DamageBar", storeObj);
			s.StabilityBar = Bar("StabilityBar", storeObj);
			s.ZoomBar = Bar("ZoomBar", storeObj);
			s.ClipSizeBar = Bar("ClipSizeBar", storeObj);
			s.DamageText = Label("DamageText", storeObj);
			s.StabilityText = Label("StabilityText", storeObj);
			s.ZoomText = Label("ZoomText", storeObj);
			s.ClipSize = Label("ClipSizeText", storeObj);
			s.GunPrice = Label("GunPrice", storeObj);
			s.IAPScreen = iap;
			s.gunBuySound = Kit.Add<AudioSource>(storeObj);
			s.SniperGunSection = Kit.Obj("SniperGunSection", storeObj).transform;
		});
		Kit.Add<Button>(buyGun).onClick.AddListener(store.OnBuyGun);
		Kit.Add<Button>(store.ButtonquipGun).onClick.AddListener(store.OnSelectGun);
		for (int i = 1; i <= 12; i++)
		{
			int id = i;
			Button("Gun" + id, storeObj, () => store.onSniperButton(id));
		}

		// The menu tutorials and the error popup
		Kit.Add<Sniper3DMenuTutorialManager>(Kit.Obj("MenuTutorial"), t => t.weaponSwipeGuide = Hidden("WeaponSwipeGuide", t.gameObject));
		GameObject gunTutorial = Kit.Obj("GunBuyTutorial");
		Kit.Add<GunBuyStoreTutorial>(gunTutorial, t => {
			t.welcomeDialogue = Hidden("GunWelcomeGuide", gunTutorial);
			t.gunSelectionGuide = Hidden("GunSelectionGuide", gunTutorial);
			t.gunBuyGuide = Hidden("GunBuyGuide", gunTutorial);
			t.gunBuyConfirmationGuide = Hidden("GunBuyConfirmationGuide", gunTutorial);
			t.gunEquipGuide = Hidden("GunEquipGuide", gunTutorial);
			t.playGuide = Hidden("GunPlayGuide", gunTutorial);
		});
		GameObject squadTutorial = Kit.Obj("HireSquadTutorial");
		Kit.Add<HireSquadTutorial>(squadTutorial, t => {
			t.squadClickGuide = Hidden("SquadClickGuide", squadTutorial);
			t.memberSelectionGuide = Hidden("SquadMemberGuide", squadTutorial);
			t.playGuide = Hidden("SquadPlayGuide", squadTutorial);
		});
		AnimateTweenUsingPositionArray errorPanel = Panel("ErrorScreen");
		Mesh("ErrorMessage", errorPanel.gameObject);
		ErrorScreenHandler errorScreen = Kit.Add<ErrorScreenHandler>(errorPanel.gameObject);

		// The menu manager on its own object
		Kit.Add<MainMenuManager>(Kit.Obj("MainMenuManager"), m => {
			m.TopBar = topBar;
			m.MainMenuBottomBar = bottomBar;
			m.BackButton = backButton;
			m.BG = bg;
			m.LevelModes = levelModes;
			m.LevelsEpisode = levelsEpisode;
			m.LevelScreenBottomBar = levelBottomBar;
			m.Energy = energy;
			m.LevelUp = levelUp;
			m.RateUs = rateUs;
			m.IAPScreen = iap;
			m.StoreMenu = store;
		});
		Kit.Add<TapdaqBGEnablingScript>(Kit.Obj("TapdaqBG"));

		// The older menu controller: health refill, squad, options
		GameObject mainMenuObj = Kit.Obj("MainMenu");
		GameObject squadSelect = Panel("SquadSelectScreen", mainMenuObj).gameObject;
		MainMenu menu = Kit.Data(Kit.Add<MainMenu>(mainMenuObj, m => {
			m.TopBar = topBar;
			m.MainMenuBottomBar = bottomBar;
			m.BackButton = backButton;
			m.BG = bg;
			m.LevelModes = levelModes;
			m.LevelsEpisode = levelsEpisode;
			m.Energy = energy;
			m.LevelUp = levelUp;
			m.IAPScreen = iap;
			m.StorePrefab = store;
			m.errorScreen = errorScreen;
			m.Health = Panel("Health", mainMenuObj);
			m.OptionsMenu = Panel("OptionsMenu", mainMenuObj);
			m.environmentCamera = Kit.Obj("EnvironmentCamera").transform;
			m.soundLabel = Mesh("SoundLabel", m.OptionsMenu.gameObject);
			m.musicLabel = Mesh("MusicLabel", m.OptionsMenu.gameObject);
			m.notificationLabel = Mesh("NotificationLabel", m.OptionsMenu.gameObject);
			m.coinCurrency = Mesh("CoinCurrency", mainMenuObj);
			m.cashCurrency = Mesh("CashCurrency", mainMenuObj);
			m.SwapOutBtn = Kit.Obj("SwapOutBtn", mainMenuObj);
			Kit.Add<ScaleAnimation>(m.SwapOutBtn);
			m.EnergyBar = Kit.Obj("MenuEnergyBar", mainMenuObj).transform;
			Kit.Add<Animation>(Kit.Obj("EnergyBarGlow", m.EnergyBar.gameObject));
			m.SquadScreen = Panel("SquadScreen", mainMenuObj);
			m.SquadCharactersScreen = Panel("SquadCharactersScreen", mainMenuObj);
			m.SquadSelectScreen = squadSelect.GetComponent<AnimateTweenUsingPositionArray>();
			m.SelectScreenHpBar = Kit.Obj("SquadHpBar", squadSelect);
			m.SelectScreenAccuracyBar = Kit.Obj("SquadAccuracyBar", squadSelect);
			m.squadMemberName = Mesh("SquadMemberName", squadSelect);
			m.Speciality = Mesh("SquadSpeciality", squadSelect);
			m.BIO = Mesh("SquadBIO", squadSelect);
			m.squadBuy = Kit.Obj("SquadBuy", squadSelect);
			m.squadSelect = Kit.Obj("SquadSelect", squadSelect);
			m.BuyGoldIcon = Kit.Obj("SquadGoldIcon", m.squadBuy);
			m.BuyCashIcon = Kit.Obj("SquadCashIcon", m.squadBuy);
		}), "MainMenu");
		for (int i = 0; i < menu.squadDetails.Length; i++)
			menu.squadDetails[i].SquadMember = Hidden("SquadMember" + (i + 1), squadSelect);
		Kit.Add<Button>(menu.squadBuy).onClick.AddListener(menu.onBuyButton);
		Button("SquadButton", mainMenuObj, menu.OnSquadButton);
		Button("SquadCharacter1", mainMenuObj, menu.onSquadCharacter1);
		Button("SquadCharacter2", mainMenuObj, menu.onSquadCharacter2);
		Button("SquadCharacter3", mainMenuObj, menu.onSquadCharacter3);
		Button("SquadCharacter4", mainMenuObj, menu.onSquadCharacter4);
		Button("HealthButton", mainMenuObj, menu.OnHealthPressed);
		Button("RefillHealthButton", menu.Health.gameObject, menu.OnHealthRefillPressed);
		Button("SoundsButton", menu.OptionsMenu.gameObject, menu.OnSoundsPressed);
		Button("MusicButton", menu.OptionsMenu.gameObject, menu.OnMusicPressed);
		Button("NotificationButton", menu.OptionsMenu.gameObject, menu.OnNotificationPressed);
		Button("FBLikeButton", menu.OptionsMenu.gameObject, menu.OnFBLikePressed);
		Button("RestoreButton", menu.OptionsMenu.gameObject, menu.OnRestorePressed);
	}
}
