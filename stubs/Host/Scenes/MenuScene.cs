// Stands in for the "Menu" scene: the menu manager, bars, episode and level screens, store, IAP, energy, level-up, rate-us, squad and options panels, and the menu tutorials.
using UnityEngine;
using UnityEngine.UI;
using Sniper3D.LevelWindow;

public static partial class Scenes
{
	[Scene("Menu")]
	static void Menu()
	{
		TextMesh MMesh(string name, GameObject parent)
		{
			return Kit.Add<TextMesh>(Kit.Obj(name, parent));
		}
		Image MBar(string name, GameObject parent)
		{
			return Kit.Add<Image>(Kit.Obj(name, parent));
		}
		GameObject MHidden(string name, GameObject parent)
		{
			return Kit.Obj(name, parent, null, false);
		}
		// Sets a component's private serialized field.
		void Set(object target, string field, object value)
		{
			target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
		}
		// A tk2d-era button: sends its message to the target.
		void MSend(string name, GameObject parent, GameObject target, string method)
		{
			Kit.Add<tk2dButton>(Kit.Obj(name, parent), b => { b.targetObject = target; b.messageName = method; });
		}

		// The menu manager on its own object, made first so that it wakes before any menu script asks for it
		MainMenuManager manager = Kit.Add<MainMenuManager>(Kit.Obj("MainMenuManager"));

		// Top and bottom bars, back button
		AnimateTweenUsingPositionArray topBar = Kit.Panel("TopBar");
		TopBarScript top = Kit.Add<TopBarScript>(topBar.gameObject, t => {
			t._PlayerCoins = Kit.Text("PlayerCoins", topBar.gameObject);
			t._PlayerCash = Kit.Text("PlayerCash", topBar.gameObject);
			t._LevelupValue = Kit.Text("LevelupValue", topBar.gameObject);
			t._LevelupBar = MBar("LevelupBar", topBar.gameObject);
			t._EnergyBar = MBar("EnergyBar", topBar.gameObject);
			t.energyConsumedSound = Kit.Add<AudioSource>(topBar.gameObject);
		});
		Kit.Button("EnergyButton", topBar.gameObject, top.OnEnergyPressed);
		Kit.Button("AddCoinsButton", topBar.gameObject, top.OnAddCoinsButtonPressed);

		AnimateTweenUsingPositionArray bottomBar = Kit.Panel("MainMenuBottomBar");
		BottomBarScript bottom = Kit.Add<BottomBarScript>(bottomBar.gameObject);
		Kit.Button("PlayButton", bottomBar.gameObject, bottom.onPlay);

		AnimateTweenUsingPositionArray backButton = Kit.Panel("BackButton");
		Kit.Add<Button>(backButton.gameObject).onClick.AddListener(Kit.Add<BackButtonScript>(backButton.gameObject).OnBack);

		AnimateTweenUsingPositionArray bg = Kit.Panel("BG", null, true);
		Kit.Add<AudioSource>(bg.gameObject);

		// Episodes: one panel per episode of the level manager's episode info
		AnimateTweenUsingPositionArray levelModes = Kit.Panel("LevelModes");
		GameObject episodeContent = Kit.Obj("EpisodeContent", levelModes.gameObject);
		GameObject episodePanel = Kit.Prefab("EpisodePanel");
		Kit.Add<Button>(episodePanel);
		Kit.Add<EpisodePanelData>(episodePanel, e => {
			e.Title = Kit.Text("Title", episodePanel);
			e.ActivePanel = MHidden("Active", episodePanel);
			e.InActivePanel = Kit.Obj("Locked", episodePanel);
			e.ActiveImage = MBar("ActiveImage", e.ActivePanel);
			e.InactiveImage = MBar("InactiveImage", e.InActivePanel);
			// Four blank sprites stand in for the episode images; in Unity these would come from
			// Sprite.Create or imported art, since its Sprite cannot be made with new.
			e._EpisodeImages = new Sprite[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		});
		Kit.Add<GameModes>(levelModes.gameObject, g => { g.ContentPanel = episodeContent; g.EpisodePanelPrefab = episodePanel; });

		// The episode's level list, its play pane and bottom bar
		AnimateTweenUsingPositionArray levelsEpisode = Kit.Panel("LevelsEpisode");
		GameObject levelsContent = Kit.Obj("LevelsContent", levelsEpisode.gameObject);
		GameObject levelWindow = Kit.Prefab("LevelWindow");
		Kit.Add<Button>(levelWindow);
		Kit.Add<Sniper3DLevelWindow>(levelWindow, w => { w.Title = Kit.Text("Title", levelWindow); w.LockedPanel = Kit.Obj("Locked", levelWindow); });
		Sniper3dEpisodeInfo episodes = Kit.Data(Kit.Add<Sniper3dEpisodeInfo>(levelsEpisode.gameObject), "Sniper3dEpisodeInfo");
		Kit.Add<Sniper3DLevelManager>(levelsEpisode.gameObject, m => {
			m._EpisodeInfo = episodes;
			m.LevelWindowPrefab = levelWindow;
			m.LevelsContent = (RectTransform)levelsContent.transform;
		});
		Kit.Button("LevelPlayButton", levelsEpisode.gameObject, Kit.Add<LevelPlayScript>(levelsEpisode.gameObject).OnLevelPlay);
		// The training card's progress (trainings done of all), its level's details and reward
		GameObject training = Kit.Obj("TrainingDetails", levelModes.gameObject);
		Kit.Add<GameModeMissionDetails>(training, d => {
			d.isTraining = true;
			d._TrainingLevelInfo = System.Array.Find(episodes._EpisodeData, e => e.LevelType == Sniper3DLevelWindow.LevelType.TrainingLevel);
			d.Missions = MMesh("TrainingProgress", training);
			d.levelDetail = MMesh("TrainingDetail", training);
			d.reward = MMesh("TrainingReward", training);
			d.LevelsBar = Kit.Obj("TrainingBar", training);
		});
		AnimateTweenUsingPositionArray levelBottomBar = Kit.Panel("LevelScreenBottomBar");
		Kit.Button("StoreButton", levelBottomBar.gameObject, Kit.Add<LevelScreenBottomBarScript>(levelBottomBar.gameObject).OnStoreButton);

		// Energy, level-up and rate-us panels
		AnimateTweenUsingPositionArray energy = Kit.Panel("Energy");
		GetMoreEnergyScript getEnergy = Kit.Add<GetMoreEnergyScript>(energy.gameObject, e => {
			e.energy_req = Kit.Text("EnergyTime", energy.gameObject);
			e.EnergyFilledText = Kit.Add<Text>(MHidden("EnergyFull", energy.gameObject), t => t.text = "Energy is full").gameObject;
			e.EnergyNotFilledText = Kit.Add<Text>(MHidden("EnergyNotFull", energy.gameObject), t => t.text = "Refill energy for 10 gold").gameObject;
			e.energyRefillSound = Kit.Add<AudioSource>(energy.gameObject);
		});
		Kit.Button("RefillEnergyButton", energy.gameObject, getEnergy.OnEnergyRefillPressed);
		Kit.Button("CancelEnergyButton", energy.gameObject, getEnergy.OnCancel);

		AnimateTweenUsingPositionArray levelUp = Kit.Panel("LevelUp");
		LevelUpScript levelUpScript = Kit.Add<LevelUpScript>(levelUp.gameObject, l => {
			l._LevelNo = Kit.Text("LevelNo", levelUp.gameObject);
			l.levelUpReward = Kit.Text("LevelUpReward", levelUp.gameObject);
			l.levelUpSound = Kit.Add<AudioSource>(levelUp.gameObject);
		});
		Kit.Button("ProceedButton", levelUp.gameObject, levelUpScript.OnProceed);

		AnimateTweenUsingPositionArray rateUs = Kit.Panel("RateUs");
		Kit.Add<AudioSource>(rateUs.gameObject);
		RateUsScript rate = Kit.Add<RateUsScript>(rateUs.gameObject, r => r.self = rateUs);
		Kit.Button("RateYes", rateUs.gameObject, rate.OnYes);
		Kit.Button("RateMayBe", rateUs.gameObject, rate.OnMayBe);
		Kit.Button("RateDontShow", rateUs.gameObject, rate.OnDontShow);

		// In-app purchase screen: coins and cash tabs, each with eight packs: a button labelled with the amount, and a price text that the store's prices replace
		IAPScreenManager.InappProduct MPack(string currency, int i, AnimateTweenUsingPositionArray panel, int amount, string productId, UnityEngine.Events.UnityAction onClick)
		{
			GameObject pack = Kit.Button(currency + "Pack" + (i + 1), panel.gameObject, onClick, amount.ToString());
			return new IAPScreenManager.InappProduct { productId = productId, priceText = Kit.Add<TextMesh>(Kit.Obj(currency + "Price" + (i + 1), pack), t => t.text = "BUY").gameObject };
		}
		AnimateTweenUsingPositionArray iap = Kit.Panel("IAPScreen");
		IAPScreenManager iapManager = Kit.Add<IAPScreenManager>(iap.gameObject, m => {
			m.IAPScreen = iap;
			m.CoinsPanel = Kit.Panel("CoinsPanel", iap.gameObject);
			m.CashPanel = Kit.Panel("CashPanel", iap.gameObject);
			m.CoinsButton = Kit.Panel("CoinsButton", iap.gameObject, true);
			m.CashButton = Kit.Panel("CashButton", iap.gameObject, true);
			m.inAppPrices = new IAPScreenManager.InappProduct[16];
			for (int i = 0; i < 8; i++)
			{
				int id = i;
				m.inAppPrices[i] = MPack("Gold", i, m.CoinsPanel, InAppHandler.GoldQuantities[i], InAppHandler.InAppIDsGold[i], () => m.GoldOfferSelected(id));
				m.inAppPrices[8 + i] = MPack("Cash", i, m.CashPanel, InAppHandler.CashQuantities[i], InAppHandler.InAppIDsCash[i], () => m.CashOfferSelected(id));
			}
		});
		Kit.Add<Button>(iapManager.CoinsButton.gameObject).onClick.AddListener(iapManager.onGetCoins);
		Kit.Add<Button>(iapManager.CashButton.gameObject).onClick.AddListener(iapManager.onGetCash);
		Kit.Button("IAPBack", iap.gameObject, iapManager.onBACK);

		// The gun store: its texts and gun buttons (labelled with the gun names) sit on its upgrade section panel
		GameObject storeObj = Kit.Obj("Store", null, "Store");
		AnimateTweenUsingPositionArray section = Kit.Panel("CategoryScreenUpgrdaesection", storeObj);
		GameObject shop = section.gameObject;
		GameObject[] gunButtons = new GameObject[12];
		GameObject guns = Kit.Panel("GunsModel", storeObj).gameObject;
		GameObject buyGun = Kit.Obj("ButtonBuyGun", shop);
		Kit.Obj("Gold", buyGun);
		Kit.Obj("Cash", buyGun);
		GameObject levelNeeded = Kit.Obj("LevelNeeded", shop);
		MMesh("LvlNumber", levelNeeded);
		NewStoreScript store = Kit.Add<NewStoreScript>(storeObj, s => {
			// the store counts its balances down on the top bar's counters
			s.txtPlayerCoins = top._PlayerCoins;
			s.txtPlayerCash = top._PlayerCash;
			s.LevelNeededGO = levelNeeded;
			s.MachineBottomBar = Kit.Panel("MachineBottomBar", storeObj);
			s.CategoryScreenUpgrdaesection = section;
			s.GunsModel = guns.GetComponent<AnimateTweenUsingPositionArray>();
			s.ButtonsCategorySection = Kit.Panel("ButtonsCategorySection", storeObj);
			s.LevelScreen = levelsEpisode;
			s.LevelScreen2 = levelModes;
			s.Guns = new GameObject[12];
			s.GunNames = new Text[12];
			for (int i = 0; i < 12; i++)
			{
				s.Guns[i] = Kit.Obj("GunModel" + (i + 1), guns);
				gunButtons[i] = Kit.Obj("Gun" + (i + 1), shop);
				s.GunNames[i] = Kit.Text("GunName" + (i + 1), gunButtons[i]);
			}
			s.ButtonBuyGun = buyGun;
			s.ButtonquipGun = Kit.Obj("ButtonEquipGun", shop);
			s.EquippedTag = Kit.Add<Text>(Kit.Obj("EquippedTag", shop), t => t.text = "EQUIPPED").gameObject;
			s.DamageBar = MBar("DamageBar", shop);
			s.StabilityBar = MBar("StabilityBar", shop);
			s.ZoomBar = MBar("ZoomBar", shop);
			s.ClipSizeBar = MBar("ClipSizeBar", shop);
			s.DamageText = Kit.Text("DamageText", shop);
			s.StabilityText = Kit.Text("StabilityText", shop);
			s.ZoomText = Kit.Text("ZoomText", shop);
			s.ClipSize = Kit.Text("ClipSizeText", shop);
			s.GunPrice = Kit.Text("GunPrice", shop);
			s.IAPScreen = iap;
			s.gunBuySound = Kit.Add<AudioSource>(storeObj);
			s.SniperGunSection = Kit.Obj("SniperGunSection", storeObj).transform;
		});
		Kit.Add<Button>(buyGun).onClick.AddListener(store.OnBuyGun);
		Kit.Add<Button>(store.ButtonquipGun).onClick.AddListener(store.OnSelectGun);
		for (int i = 1; i <= 12; i++)
		{
			int id = i;
			Kit.Add<Button>(gunButtons[id - 1]).onClick.AddListener(() => store.onSniperButton(id));
		}
		MSend("StorePlayButton", store.MachineBottomBar.gameObject, storeObj, "onPlayPressed");
		MSend("StoreBackButton", store.MachineBottomBar.gameObject, storeObj, "onBackPressed");

		// The menu tutorials and the error popup
		Kit.Add<Sniper3DMenuTutorialManager>(Kit.Obj("MenuTutorial"), t => t.weaponSwipeGuide = MHidden("WeaponSwipeGuide", t.gameObject));
		GameObject gunTutorial = Kit.Obj("GunBuyTutorial");
		Kit.Add<GunBuyStoreTutorial>(gunTutorial, t => {
			t.welcomeDialogue = MHidden("GunWelcomeGuide", gunTutorial);
			Kit.Button("GunWelcomeStoreButton", t.welcomeDialogue, store.ForceStore, "TO THE STORE");
			t.gunSelectionGuide = MHidden("GunSelectionGuide", gunTutorial);
			t.gunBuyGuide = MHidden("GunBuyGuide", gunTutorial);
			t.gunBuyConfirmationGuide = MHidden("GunBuyConfirmationGuide", gunTutorial);
			Kit.Button("GunBuyDoneButton", t.gunBuyConfirmationGuide, store.GunBuyTutorialComplete, "DONE");
			t.gunEquipGuide = MHidden("GunEquipGuide", gunTutorial);
			t.playGuide = MHidden("GunPlayGuide", gunTutorial);
		});
		GameObject squadTutorial = Kit.Obj("HireSquadTutorial");
		Kit.Add<HireSquadTutorial>(squadTutorial, t => {
			t.squadClickGuide = MHidden("SquadClickGuide", squadTutorial);
			t.memberSelectionGuide = MHidden("SquadMemberGuide", squadTutorial);
			t.playGuide = MHidden("SquadPlayGuide", squadTutorial);
		});
		AnimateTweenUsingPositionArray errorPanel = Kit.Panel("ErrorScreen");
		TextMesh errorMessage = MMesh("ErrorMessage", errorPanel.gameObject);
		ErrorScreenHandler errorScreen = Kit.Add<ErrorScreenHandler>(errorPanel.gameObject, e => Set(e, "Message", errorMessage));
		MSend("ErrorRetryButton", errorPanel.gameObject, errorPanel.gameObject, "OnRetryPressed");

		// The panels the manager drives (most also register themselves as they start)
		manager.TopBar = topBar;
		manager.MainMenuBottomBar = bottomBar;
		manager.BackButton = backButton;
		manager.BG = bg;
		manager.LevelModes = levelModes;
		manager.LevelsEpisode = levelsEpisode;
		manager.LevelScreenBottomBar = levelBottomBar;
		manager.Energy = energy;
		manager.LevelUp = levelUp;
		manager.RateUs = rateUs;
		manager.IAPScreen = iap;
		manager.StoreMenu = store;
		Kit.Add<TapdaqBGEnablingScript>(Kit.Obj("TapdaqBG"));

		// The older menu controller: health refill, squad, options
		GameObject mainMenuObj = Kit.Obj("MainMenu");
		AnimateTweenUsingPositionArray squadScreen = Kit.Panel("SquadScreen", mainMenuObj);
		// a member's select screen sits on the squad screen, beside its cards
		GameObject squadSelect = Kit.Panel("SquadSelectScreen", squadScreen.gameObject).gameObject;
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
			m.Health = Kit.Panel("Health", mainMenuObj);
			m.OptionsMenu = Kit.Panel("OptionsMenu", mainMenuObj);
			m.environmentCamera = Kit.Obj("EnvironmentCamera").transform;
			m.soundLabel = MMesh("SoundLabel", m.OptionsMenu.gameObject);
			m.musicLabel = MMesh("MusicLabel", m.OptionsMenu.gameObject);
			m.notificationLabel = MMesh("NotificationLabel", m.OptionsMenu.gameObject);
			m.coinCurrency = top._PlayerCoins;
			m.cashCurrency = top._PlayerCash;
			m.SwapOutBtn = Kit.Obj("SwapOutBtn", mainMenuObj);
			Kit.Add<ScaleAnimation>(m.SwapOutBtn);
			m.EnergyBar = Kit.Obj("MenuEnergyBar", mainMenuObj).transform;
			Kit.Add<Animation>(Kit.Obj("EnergyBarGlow", m.EnergyBar.gameObject));
			m.SquadScreen = squadScreen;
			// the member cards are in place on the squad screen until one is chosen
			m.SquadCharactersScreen = Kit.Panel("SquadCharactersScreen", m.SquadScreen.gameObject, true);
			m.SquadSelectScreen = squadSelect.GetComponent<AnimateTweenUsingPositionArray>();
			m.SelectScreenHpBar = Kit.Obj("SquadHpBar", squadSelect);
			m.SelectScreenAccuracyBar = Kit.Obj("SquadAccuracyBar", squadSelect);
			m.squadMemberName = MMesh("SquadMemberName", squadSelect);
			m.Speciality = MMesh("SquadSpeciality", squadSelect);
			m.BIO = MMesh("SquadBIO", squadSelect);
			m.squadBuy = Kit.Obj("SquadBuy", squadSelect);
			m.squadSelect = Kit.Obj("SquadSelect", squadSelect);
			m.BuyGoldIcon = Kit.Obj("SquadGoldIcon", m.squadBuy);
			m.BuyCashIcon = Kit.Obj("SquadCashIcon", m.squadBuy);
		}), "MainMenu");
		for (int i = 0; i < menu.squadDetails.Length; i++)
			menu.squadDetails[i].SquadMember = MHidden("SquadMember" + (i + 1), squadSelect);
		Kit.Add<Button>(menu.squadBuy).onClick.AddListener(menu.onBuyButton);
		Kit.Add<Button>(menu.squadSelect).onClick.AddListener(menu.onBuyButton);
		Kit.Button("SquadCancelButton", squadSelect, menu.OnSquadCharacterCancel);
		// the main menu's own buttons sit on its bottom bar
		Kit.Button("SquadButton", bottomBar.gameObject, menu.OnSquadButton);
		GameObject cards = menu.SquadCharactersScreen.gameObject;
		Kit.Button("SquadCharacter1", cards, menu.onSquadCharacter1);
		Kit.Button("SquadCharacter2", cards, menu.onSquadCharacter2);
		Kit.Button("SquadCharacter3", cards, menu.onSquadCharacter3);
		Kit.Button("SquadCharacter4", cards, menu.onSquadCharacter4);
		Kit.Button("SquadBackButton", squadScreen.gameObject, menu.OnBackButtonPressed);
		Kit.Button("HealthButton", bottomBar.gameObject, menu.OnHealthPressed);
		Kit.Button("RefillHealthButton", menu.Health.gameObject, menu.OnHealthRefillPressed);
		Kit.Button("CloseHealthButton", menu.Health.gameObject, menu.OnHealthRefillCanceled);
		Kit.Button("SoundsButton", menu.OptionsMenu.gameObject, menu.OnSoundsPressed);
		Kit.Button("MusicButton", menu.OptionsMenu.gameObject, menu.OnMusicPressed);
		Kit.Button("NotificationButton", menu.OptionsMenu.gameObject, menu.OnNotificationPressed);
		Kit.Button("FBLikeButton", menu.OptionsMenu.gameObject, menu.OnFBLikePressed);
		Kit.Button("RestoreButton", menu.OptionsMenu.gameObject, menu.OnRestorePressed);
		MSend("OptionsButton", bottomBar.gameObject, mainMenuObj, "OnOptionsPressed");
		MSend("RemoveAdsButton", menu.OptionsMenu.gameObject, mainMenuObj, "OnRemoveAdsPressed");

		// The discounted gun offer
		AnimateTweenUsingPositionArray promo = Kit.Panel("Promo");
		// its timer button and label sit on the menu, where they show once the offer is closed
		GameObject promoButton = MHidden("PromoButton", mainMenuObj);
		MMesh("PromoTimer", promoButton);
		Kit.Add<tk2dButton>(promoButton, b => { b.targetObject = promo.gameObject; b.messageName = "PromoButtonPressed"; });
		AnimateTweenUsingPositionArray promoConfirm = Kit.Panel("PromoConfirm", promo.gameObject);
		AnimateTweenUsingPositionArray promo2 = Kit.Panel("PromoDialogue2");
		Kit.Add<PromoScreenScript>(promo.gameObject, p => {
			p.self = promo;
			p.confirmDialogue = promoConfirm;
			p.promo2Dialouge = promo2;
			p.mainmenu = menu;
			p.store = store;
			p.orignalCost = MMesh("PromoOriginalCost", promo.gameObject);
			p.newCost = MMesh("PromoNewCost", promo.gameObject);
			p.name = MMesh("PromoGunName", promo.gameObject);
			p.clip = MMesh("PromoClip", promo.gameObject);
			p.stablitiy = MMesh("PromoStability", promo.gameObject);
			p.damage = MMesh("PromoDamage", promo.gameObject);
			p.zoom = MMesh("PromoZoom", promo.gameObject);
			p.ModelGun = Kit.Obj("PromoGunModel", promo.gameObject);
			p.promoButton = promoButton;
			p.label = MHidden("PromoLabel", mainMenuObj);
		});
		MSend("PromoBuyButton", promo.gameObject, promo.gameObject, "OnBuyPressed_Old");
		MSend("PromoCloseButton", promo.gameObject, promo.gameObject, "Hide");
		MSend("PromoConfirmClose", promoConfirm.gameObject, promo.gameObject, "ConfirmHide");
		MSend("PromoConfirmCancel", promoConfirm.gameObject, promo.gameObject, "ConfirmDontHide");
		MSend("PromoCheckoutButton", promo2.gameObject, promo.gameObject, "CheckoutButtonPressed");

		// The tournament leaderboard: period buttons, clock, participants, the bars of the top 1/5/20/50 % and the rest, reward screens, reward news
		AnimateTweenUsingPositionArray board = Kit.Panel("Leaderboard");
		menu.Leaderboard = board;
		MSend("LeaderboardButton", bottomBar.gameObject, mainMenuObj, "LoadLeaderboard");
		MSend("LeaderboardBackButton", board.gameObject, mainMenuObj, "OnBackButtonPressed");
		string[] periods = { "Daily", "Weekly", "Monthly" };
		string[] places = { "TOP 1%", "TOP 5%", "TOP 20%", "TOP 50%", "REST" };
		AnimateTweenUsingPositionArray popup = Kit.Panel("RewardPopup");
		Kit.Add<LeaderboardViewHandler>(board.gameObject, v => {
			Set(v, "timer", MMesh("LeaderboardTimer", board.gameObject));
			Set(v, "participants", MMesh("LeaderboardParticipants", board.gameObject));
			Set(v, "defaultSprite", "tab");
			Set(v, "selectedSprite", "tab_selected");
			tk2dSprite[] tabs = new tk2dSprite[3];
			GameObject[] rewardScreens = new GameObject[3];
			Transform[] bars = new Transform[6];
			Set(v, "buttons", tabs);
			Set(v, "rewardScreens", rewardScreens);
			Set(v, "positionBars", bars);
			for (int i = 0; i < 3; i++)
			{
				GameObject tab = Kit.Obj(periods[i] + "Button", board.gameObject);
				tabs[i] = Kit.Add<tk2dSprite>(tab);
				Kit.Add<BoxCollider>(tab);
				Kit.Add<tk2dButton>(tab, b => { b.targetObject = board.gameObject; b.messageName = "On" + periods[i] + "Pressed"; });
				rewardScreens[i] = Kit.Obj(periods[i] + "Rewards", board.gameObject, null, false);
				Kit.Add<TextMesh>(rewardScreens[i], t => t.text = periods[i].ToUpper() + " REWARDS");
			}
			for (int i = 0; i < 6; i++)
			{
				bars[i] = Kit.Obj("Bar" + i, board.gameObject).transform;
				bars[i].localPosition = new Vector3(0, -20 * i, 0);
				if (i == 0) continue;
				GameObject self = Kit.Obj("Self", bars[i].gameObject);
				Kit.Add<TextMesh>(Kit.Obj("Label", self), t => t.text = "YOUR GANG");
				MMesh("KillVal", self);
				GameObject other = Kit.Obj("Other", bars[i].gameObject);
				Kit.Add<TextMesh>(Kit.Obj("Label", other), t => t.text = places[i - 1]);
				MMesh("KillVal", other);
			}
			RewardPopupHandler news = Kit.Add<RewardPopupHandler>(popup.gameObject);
			Set(v, "rewardPopUp", news);
			Set(news, "Title", MMesh("RewardTitle", popup.gameObject));
			Set(news, "Message", MMesh("RewardMessage", popup.gameObject));
			string[] shows = { "CashGoldGun", "CashGold", "Cash", "RP" };
			string[][] amounts = { new[] { "Gold", "Cash" }, new[] { "Gold", "Cash" }, new[] { "Cash" }, new[] { "RP" } };
			for (int i = 0; i < 4; i++)
			{
				GameObject show = Kit.Obj(shows[i], popup.gameObject, null, false);
				Set(news, shows[i], show.transform);
				foreach (string amount in amounts[i])
					MMesh(amount, show);
			}
			Kit.Add<TextMesh>(Kit.Obj("Gun", popup.transform.Find("CashGoldGun").gameObject), t => t.text = "NEW GUN UNLOCKED");
			Set(v, "mainMenu", menu);
			Set(v, "errorScreen", errorScreen);
		});
		MSend("RewardOKButton", popup.gameObject, popup.gameObject, "OnOKPressed");

		// The Google Play leaderboard: its native board, and its top rows shown in the game
		Kit.Button("GooglePlayButton", board.gameObject, () => SingeltonBase<LeaderBoardManager>.Instance.OnShowLeaderBoard());
		Kit.Button("GoogleRanksButton", board.gameObject, () => SingeltonBase<LeaderBoardManager>.Instance.GetPlayerScore());
		GameObject googleBody = Kit.Obj("GoogleRanks", board.gameObject);
		Kit.Add<LeaderBoardData>(board.gameObject, d => {
			d.LoadingLB = Kit.Text("GoogleLoading", board.gameObject);
			d.LeaderBoardBody = googleBody;
			d.dataRows = new RankData[5];
			for (int i = 0; i < 5; i++)
			{
				GameObject row = Kit.Obj("GoogleRow" + (i + 1), googleBody);
				d.dataRows[i] = Kit.Add<RankData>(row, r => {
					r.RankNumber = Kit.Text("Rank", row);
					r.Name = Kit.Text("Name", row);
					r.Score = Kit.Text("Score", row);
					r.playerColor = Color.yellow;
				});
			}
		});
	}
}
