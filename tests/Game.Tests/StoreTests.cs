/*
 * Drives the menu's store, promo offer, gold and cash packs and ad removal through MenuRun against
 * a LocalServer, checking what the screens show, the local preferences and the server's gang
 * state. Billing is swapped through the static GoogleIAB.Billing: PaidBilling completes each
 * purchase with a receipt that the server must verify, while the default unpaid billing credits
 * nothing. Dispose restores the unpaid billing and clears the in-app price list so one test cannot
 * leak into the next. ToStore seeds starting cash, marks the tutorials done and opens the store;
 * MissionThenMenu plays one mission and comes back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The store's guns, promo, gold packs and ad removal through the host, and the rules they rest on.
public class StoreTests : IDisposable
{
	// Billing that takes the money: each purchase comes back paid and awaiting the server's verification; pack n is priced $n.99.
	class PaidBilling : IGoogleBilling
	{
		/// <summary>
		/// Skus added here come back from queryInventory as existing purchases, which lets a
		/// restore test seed an owned item.
		/// </summary>
		public readonly List<string> owned = new List<string>();
		int orders;

		string Receipt(string sku)
		{
			// Each receipt gets the next order number (GPA.1, then GPA.2), so the server sees
			// every purchase as a distinct order.
			return "{\"orderId\":\"GPA." + (++orders) + "\",\"packageName\":\"com.minolin.frontline.alienshooter\",\"productId\":\"" + sku + "\",\"purchaseState\":0}";
		}

		/// <summary>
		/// Billing support is reported immediately, and the key is ignored.
		/// </summary>
		public void init(string publicKey) { GoogleIABManager.RaiseBillingSupported(); }

		public void queryInventory(string[] skus)
		{
			List<GooglePurchase> purchases = owned.ConvertAll(sku => new GooglePurchase { productId = sku, originalJson = Receipt(sku), signature = "signed" });
			// The price comes from the sku's last character: "fasgold2" is listed at "$2.99".
			GoogleIABManager.RaiseQueryInventorySucceeded(purchases, new List<string>(skus).ConvertAll(sku => new GoogleSkuInfo { productId = sku, price = "$" + sku[sku.Length - 1] + ".99" }));
		}

		/// <summary>
		/// Consuming does nothing, so the owned list is unchanged.
		/// </summary>
		public void consumeProduct(string sku) { }

		/// <summary>
		/// The purchase completes at once; whether it is credited is left to the server's
		/// verification of the receipt.
		/// </summary>
		public void purchaseProduct(string sku) { GoogleIABManager.RaisePurchaseCompleteAwaitingVerification(Receipt(sku), "signed"); }
	}

	readonly LocalServer server = new LocalServer();
	readonly string prefs = Path.GetTempFileName();

	public void Dispose()
	{
		GoogleIAB.Billing = new UnpaidBilling();
		Constants.InApp_PriceList.Clear();
		server.Dispose();
		File.Delete(prefs);
	}

	void ToStore(int cash, string levelWindow = null)
	{
		// Set before ToMenu, so the gang that gets registered starts with this cash.
		GameServer.State.startCash = cash;
		// The gameplay and buy-gun store tutorials are marked done, so the store opens without
		// tutorial steps.
		MenuRun.ToMenu(prefs, () => {
			Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
			Sniper3DTutorialPreferenceManager.SetHasBeenThroughStoreTutorialBuyGun(true);
		});
		MenuRun.Episode(1);
		// Some tests select a level window before opening the store, so that StorePlay starts that
		// level.
		if (levelWindow != null) MenuRun.Do("click " + levelWindow);
		MenuRun.Do("click StoreButton", "frames 60");
	}

	// From the menu, plays the next mission: turns onto its civilian and fires; once the result screen shows what
	// `resultShows` waits for, goes back to the menu.
	void MissionThenMenu(Func<bool> resultShows)
	{
		MenuRun.Episode(1);
		MenuRun.Do("click LevelPlayButton");
		LocalServer.Until(() => Play.Shown("Begin"));
		// After Begin, two drag-and-tap pairs turn the view before FireButton is clicked.
		MenuRun.Do("frames 80", "click Begin", "frames 5", "drag 220 0", "tap 0 0", "drag 220 0", "tap 0 0", "frames 10", "click FireButton");
		// The result screen is awaited by frame count (300); resultShows is awaited in seconds
		// because it may depend on a server reply.
		Play.Until(() => Play.Shown("LevelWinFail"), 300);
		LocalServer.Until(resultShows);
		MenuRun.Do("frames 400", "click MenuButton");
		LocalServer.Until(() => Application.loadedLevelName == "Menu");
		MenuRun.Do("frames 80");
	}

	[Fact]
	public void StoreShowsEachGunsStatsPriceAndCurrency()
	{
		ToStore(500);
		Assert.True(MenuRun.Shown("CategoryScreenUpgrdaesection"));
		MenuRun.Do("click Gun3", "frames 60");
		Assert.Equal("85", MenuRun.Text("DamageText"));
		Assert.Equal("34%", MenuRun.Text("StabilityText"));
		Assert.Equal("3500", MenuRun.Text("GunPrice"));
		Assert.True(MenuRun.Active("ButtonBuyGun") && MenuRun.Active("Cash") && !MenuRun.Active("Gold"));
		Assert.True(MenuRun.Active("GunModel3") && !MenuRun.Active("GunModel2"));
		MenuRun.Do("click Gun4");
		Assert.True(MenuRun.Active("Gold") && !MenuRun.Active("Cash"));
		MenuRun.Do("click Gun2");
		Assert.True(MenuRun.Active("EquippedTag") && !MenuRun.Active("ButtonBuyGun"));
	}

	[Fact]
	public void BuyingAGunSpendsTheCashAndUnlocksIt()
	{
		ToStore(4000);
		MenuRun.Do("click Gun3", "click ButtonBuyGun", "frames 80");
		// 4000 minus the price of 3500 leaves 500, both locally and on the server; the server
		// records weapon id 3 for local index 2, so ids run one above indices.
		Assert.Equal(500, ServerPreference.GetCash());
		Assert.Equal("500", MenuRun.Text("PlayerCash"));
		Assert.True(Constants.getIsGunUnLocked(2));
		Assert.True(MenuRun.Active("ButtonEquipGun") && !MenuRun.Active("ButtonBuyGun"));
		// The server's copy is updated after the local one, so the test waits for it.
		LocalServer.Until(() => GameServer.State.gangs[0].weapons.Contains(3));
		Assert.Equal(500, GameServer.State.gangs[0].CashInHand);
	}

	[Fact]
	public void StorePlayStartsTheLevelPickedBeforeTheStoreWithItsEnergySpent()
	{
		ToStore(500, "LevelWindow1");
		MenuRun.Do("click StorePlayButton");
		LocalServer.Until(() => Application.loadedLevelName == "Level0" && Play.Shown("Begin"));
		// Energy is accepted in a 90 to 91 window, and Selected_Level 1 comes from LevelWindow1.
		Assert.InRange(EnergyManager.EnergyValue, 90f, 91f);
		Assert.Equal(1, Constants.Selected_Level);
	}

	[Fact]
	public void GunBeyondTheCashOffersCashPacksAndStaysLocked()
	{
		ToStore(500);
		string output = MenuRun.Do("click Gun3", "click ButtonBuyGun", "frames 120");
		// 500 cash is short of the 3500 price, so the store attempts the purchase of fasgold2, not
		// fasgold3; unpaid billing credits nothing and the gun stays locked.
		Assert.Contains("purchaseProduct fasgold2", output);
		Assert.DoesNotContain("purchaseProduct fasgold3", output);
		Assert.True(MenuRun.Shown("IAPScreen") && MenuRun.Shown("CashPanel"));
		Assert.Equal(500, ServerPreference.GetCash());
		Assert.False(Constants.getIsGunUnLocked(2));
	}

	[Fact]
	public void EquipSelectsABoughtGunButNotALockedOne()
	{
		ToStore(4000);
		// a locked gun offers no equip button
		MenuRun.Do("click Gun4", "frames 60");
		Assert.True(MenuRun.Active("ButtonBuyGun") && !MenuRun.Active("ButtonEquipGun"));
		MenuRun.Do("click Gun3", "click ButtonBuyGun", "click ButtonEquipGun");
		// SelectedGun stores index 2 for Gun3.
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedGun"));
	}

	[Fact]
	public void PromoOpensAfterAMissionAndItsBuyButtonPaysTheDiscountOnTheServer()
	{
		// The progress is at level 5 with tutorials done, so the mission plays without tutorial
		// steps.
		Play.Progress(prefs, 5, true);
		MenuRun.ToMenu(prefs);
		Assert.False(MenuRun.Shown("Promo"));
		// Any result is accepted here; the promo must appear once the game is back at the menu.
		MissionThenMenu(() => true);
		WeaponInfo promo = Constants.discountedWeaponInfo;
		Assert.True(MenuRun.Shown("Promo"));
		Assert.Equal(promo.discountedbuyingAmount.ToString(), MenuRun.Mesh("PromoNewCost"));
		int gold = ServerPreference.GetGold();
		MenuRun.Do("click PromoBuyButton");
		// promo.id is one above the local unlock index; once the gun is unlocked, the test waits
		// until the server's gold matches the local gold before checking the discount.
		LocalServer.Until(() => Constants.getIsGunUnLocked((int)promo.id - 1));
		LocalServer.Until(() => GameServer.State.gangs[0].gold == ServerPreference.GetGold());
		Assert.Equal(gold - (int)promo.discountedbuyingAmount, GameServer.State.gangs[0].gold);
		Assert.Contains((int)promo.id, GameServer.State.gangs[0].weapons);
		// the store shows the bought gun owned, and no other gun unlocked
		Assert.False(Constants.getIsGunUnLocked((int)promo.id));
		MenuRun.Do("frames 60", "click StoreButton", "frames 60", "click Gun" + promo.id, "frames 60", "click ButtonEquipGun");
		Assert.Equal((int)promo.id - 1, PlayerPrefs.GetInt("SelectedGun"));
	}

	[Fact]
	public void PromoCloseCanBeCanceledAndTheMenusTimerButtonReopensTheOffer()
	{
		// A promo timer one hour ahead makes the menu show a countdown starting "59:" after 60
		// frames.
		MenuRun.ToMenu(prefs, () => PreferenceManager.setPromoTimer(DateTime.Now.AddHours(1)));
		MenuRun.Do("frames 60");
		Assert.Contains("PromoTimer: 59:", MenuRun.Do("screen"));
		// Closing the offer asks for confirmation; cancelling keeps the promo open, and only
		// PromoConfirmClose dismisses it.
		MenuRun.Do("click PromoButton", "frames 60", "click PromoCloseButton", "frames 60");
		Assert.True(MenuRun.Shown("PromoConfirm"));
		MenuRun.Do("click PromoConfirmCancel", "frames 60");
		Assert.False(MenuRun.Shown("PromoConfirm"));
		Assert.True(MenuRun.Shown("Promo"));
		MenuRun.Do("click PromoCloseButton", "frames 60", "click PromoConfirmClose", "frames 60");
		Assert.False(MenuRun.Shown("Promo"));
	}

	[Fact]
	public void AMissionLostAfterTheOfferWasClosedOffersItAgainAndCheckoutOpensIt()
	{
		Play.Progress(prefs, 5, true);
		MenuRun.ToMenu(prefs, () => PreferenceManager.setIsPromoShown());
		GameServer.State.gangs[0].experiencePoints = 11;
		// The mission ends on RetryOnlyDialog; because the offer had already been shown and
		// closed, the menu then shows PromoDialogue2, whose checkout reopens the offer.
		MissionThenMenu(() => MenuRun.Shown("RetryOnlyDialog"));
		Assert.True(MenuRun.Shown("PromoDialogue2"));
		MenuRun.Do("click PromoCheckoutButton", "frames 60");
		Assert.False(MenuRun.Shown("PromoDialogue2"));
		Assert.True(MenuRun.Shown("Promo"));
	}

	[Fact]
	public void PromoBuyShortOfGoldOffersGoldThenOpensTheStoreAtThePromoGun()
	{
		// 5 gold is below the promo gun's 40 gold price, so buying opens the gold packs and the
		// store at Gun4, and nothing changes on the server.
		GameServer.State.startGold = 5;
		MenuRun.ToMenu(prefs, () => PreferenceManager.setPromoTimer(DateTime.Now.AddHours(1)));
		MenuRun.Do("click PromoButton", "frames 60", "click PromoBuyButton");
		LocalServer.Until(() => MenuRun.Shown("CategoryScreenUpgrdaesection"));
		MenuRun.Do("frames 60");
		Assert.True(MenuRun.Shown("IAPScreen") && MenuRun.Shown("CoinsPanel"));
		Assert.True(MenuRun.Active("GunModel4") && MenuRun.Active("Gold"));
		Assert.Equal("40", MenuRun.Text("GunPrice"));
		Assert.Equal(5, GameServer.State.gangs[0].gold);
		Assert.DoesNotContain(4, GameServer.State.gangs[0].weapons);
	}

	[Fact]
	public void GoldPackShowsItsStorePriceAndIsCreditedOnceTheServerVerifiesIt()
	{
		MenuRun.ToMenu(prefs, () => GoogleIAB.Billing = new PaidBilling());
		MenuRun.Do("click AddCoinsButton", "frames 60", "click CoinsButton", "frames 60");
		Assert.True(MenuRun.Shown("CoinsPanel"));
		// The label shows the price PaidBilling reported; after verification the gold reaches 60,
		// and exactly one order is recorded.
		Assert.Equal("$2.99", MenuRun.Mesh("GoldPrice2"));
		MenuRun.Do("click GoldPack2");
		LocalServer.Until(() => ServerPreference.GetGold() == 60);
		Assert.Equal("60", MenuRun.Text("PlayerCoins"));
		Assert.Single(GameServer.State.orders);
	}

	[Fact]
	public void UnpaidPurchaseCreditsNothing()
	{
		MenuRun.ToMenu(prefs);
		MenuRun.Do("click AddCoinsButton", "frames 60", "click CashButton", "frames 60");
		// Under unpaid billing the label keeps "BUY", the purchase fails, cash stays at 500 and no
		// order reaches the server.
		Assert.Equal("BUY", MenuRun.Mesh("CashPrice1"));
		Assert.Contains("purchase failed", MenuRun.Do("click CashPack1", "frames 100"));
		Assert.Equal(500, ServerPreference.GetCash());
		Assert.Empty(GameServer.State.orders);
	}

	[Fact]
	public void RemoveAdsAndRestoreTurnAdsOffOnlyWhenPaid()
	{
		MenuRun.ToMenu(prefs);
		// With unpaid billing, neither removal nor restore sets AdsRemoved; after the switch to
		// PaidBilling the removal is credited once the server verifies it.
		MenuRun.Do("click OptionsButton", "frames 120", "click RemoveAdsButton", "click RestoreButton", "frames 100");
		Assert.False(PreferenceManager.AdsRemoved);
		GoogleIAB.Billing = new PaidBilling();
		MenuRun.Do("click RemoveAdsButton");
		LocalServer.Until(() => PreferenceManager.AdsRemoved);
	}

	[Fact]
	public void RestoreFindsAnOwnedAdRemoval()
	{
		MenuRun.ToMenu(prefs);
		PaidBilling billing = new PaidBilling();
		// The owned ad-removal sku is returned by queryInventory, so Restore finds it and
		// AdsRemoved is already true right after the click, without waiting.
		billing.owned.Add("tsb.noads");
		GoogleIAB.Billing = billing;
		MenuRun.Do("click OptionsButton", "frames 120", "click RestoreButton");
		Assert.True(PreferenceManager.AdsRemoved);
	}
}
