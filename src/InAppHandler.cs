/*
 * Sells and restores Google Play in-app products through the Prime31 GoogleIAB plugin, and credits
 * gold or cash once a purchase is verified by the game server. A persistent instance listens to
 * GoogleIABManager callbacks while enabled. When billing is supported, the gold and cash ids are
 * queried for prices and owned items. Each owned or newly bought item goes through
 * verifyReceiptForAndroid, and only a Success reply reaches updateDataOnInAppSuccess, which
 * consumes the product and adds its quantity. UI code starts purchases through the static
 * Purchase_* methods and learns the results from the static events.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Prime31;

public class InAppHandler : MonoBehaviour
{   

	/// <summary>
	/// These events start with an empty delegate, so they can be invoked even when no screen has
	/// subscribed.
	/// </summary>
	public static event Action<bool> AdStatusRecieved = delegate {};
	public static event Action<int> CashPurchased = delegate {};
	public static event Action InAppCanceled = delegate {};
	public static event Action InAppCompleted = delegate {};
	public static event Action ContinuePurchased;
	public static event Action AirstrikePurchased;

	public const string InAppID_AdRemoval = "tsb.noads";

	public static bool ShouldQueryInventory=false;
	/// <summary>
	/// Parallel to GoldQuantities: the product at index i credits GoldQuantities[i]. For example,
	/// the third id credits 80 gold, so both arrays must keep the same length and order.
	/// </summary>
	public static string[] InAppIDsGold = {"fasgems1","fasgems2","fasgems3","fasgems4","fasgems5","fasgems6","fasgems7","fasgems8"};
	/// <summary>
	/// Parallel to CashQuantities in the same way: index 0 credits 2070 cash.
	/// </summary>
	public static string[] InAppIDsCash = {"fasgold1","fasgold2","fasgold3","fasgold4","fasgold5","fasgold6","fasgold7","fasgold8"};
	public static int[] GoldQuantities = {15,40,80,160,250,450,700,1000};
	public static int[] CashQuantities = {2070,5520,11040,22080,34500,62100,96600,138000};

	public static bool areAdsDisabled = false;
	private bool doneInit = false;
	private bool shownOnce = false;

	/// <summary>
	/// Static, so repeated initialize calls from any screen set up the plugin only once per
	/// process.
	/// </summary>
	private static bool initialized=false;

	public void Start(){
		// Keeps this handler alive across scene loads, so purchase callbacks that arrive after a
		// scene change still have a listener.
		DontDestroyOnLoad (this);
		initialize ();

	}

	public static void initialize(){
		if(!initialized)
		{
			string KEY = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
			GoogleIAB.init(KEY);
			initialized=true;
		}
		else
		{
		}
	}
	
	/// <summary>
	/// Subscriptions made here are undone in OnDisable, so a disabled handler receives no billing
	/// callbacks.
	/// </summary>
	void OnEnable()
	{
		// Listen to all billing events
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	void AdStatus(bool status){
		print ("Ad Status = " + status);
	}
	void OnDisable()
	{
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
	void OnDestroy()
	{

	}
	
	void itemDataRequestFailedEvent()
	{

	}
	
	void purchaseUpdatesRequestFailedEvent()
	{

	}
	
	void onSdkAvailableEvent( bool isTestMode )
	{

	}
	
	void onGetUserIdResponseEvent( string userId )
	{

	}
	
	void billingSupportedEvent()
	{
		ShouldQueryInventory=true;
		// The query covers the gold and cash ids only, with gold ids first and cash ids after
		// them. The ad-removal id is queried by RestorePurchases and purchaseFailedEvent instead.
		string[] ids = new string[InAppIDsGold.Length + InAppIDsCash.Length];
		InAppIDsGold.CopyTo(ids,0);
		InAppIDsCash.CopyTo(ids,InAppIDsGold.Length);
		GoogleIAB.queryInventory( ids );

	}
	
	void billingNotSupportedEvent( string error )
	{

	}
	
	void purchaseSucceededEvent( GooglePurchase purchase )
	{

	}
	
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		// Stores the store's localized price string for each returned product, keyed by product
		// id, for screens to display.
		for(int i=0;i<skus.Count;i++){
			Constants.InApp_PriceList[skus[i].productId]=skus[i].price;	
		}
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		for(int i=0;i<purchases.Count;i++){
			GooglePurchase p = purchases[i];
			// Owning the ad-removal product turns ads off immediately. Every other owned product
			// is sent for server verification, which credits it and consumes it.
			if(p.productId.Equals(InAppID_AdRemoval)){
				InAppHandler.AdStatusRecieved(true);
				areAdsDisabled=true;
			}else{
				verifyReceiptForAndroid(p.originalJson,p.signature);
			}
		}
		if(!areAdsDisabled)
		{

		}
	}
	
	
	void queryInventoryFailedEvent( string error )
	{
		if(!areAdsDisabled)
		{
			// Subscribers are told ads stay on only when no earlier result has already disabled
			// them.
			InAppHandler.AdStatusRecieved(false);
		}
	}
	
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		verifyReceiptForAndroid(purchaseData,signature);
	}

	public void verifyReceiptForAndroid(string purchaseData,string signature){
			// The server reply arrives later through this callback. Only Success credits the sku;
			// every other code is logged and grants nothing.
			ServerCallHandler.VerifyInappPurchase(this,purchaseData,signature,delegate(ServerConstants.ResponceStatusCodes code, string msg, string sku) {
				switch (code) {
				case ServerConstants.ResponceStatusCodes.Success:
					ServerCallHandler.PrintMessageInLog("Verification Success: "+msg);
					updateDataOnInAppSuccess(sku);
					break;
				default:
					ServerCallHandler.PrintMessageInLog("Verification Failed: "+msg);
					
					break;
				}		
			});		

	}

	void updateDataOnInAppSuccess(string purchase){
			// Invoking the event and then replacing it with an empty delegate removes every
			// subscriber, so each listener hears about at most one completion until it subscribes
			// again.
			InAppCompleted();//Temp fix to call only once for iap.
			InAppCompleted=delegate{};
			if(purchase.Equals(InAppID_AdRemoval)){
				InAppHandler.AdStatusRecieved(true);
				areAdsDisabled=true;
			}
			else
			{
				for(int i=0;i<InAppIDsGold.Length;i++)
				{
					if(purchase.Equals(InAppIDsGold[i])){
						// Consuming the product lets the same consumable be bought again. The
						// player is credited with GoldQuantities[i] at the same index.
						GoogleIAB.consumeProduct( InAppIDsGold[i] );
						ServerPreference.AddGold(GoldQuantities[i]);
						// CashPurchased is raised for both gold and cash purchases, with the
						// amount credited.
						InAppHandler.CashPurchased(GoldQuantities[i]);
					}
				}
				for (int i=0;i<InAppIDsCash.Length;i++)
				{
					if(purchase.Equals(InAppIDsCash[i])){
						GoogleIAB.consumeProduct( InAppIDsCash[i] );
						ServerPreference.AddCash(CashQuantities[i]);
						InAppHandler.CashPurchased(CashQuantities[i]);
					}
				}
			}
	}


	void purchaseFailedEvent( string error, int toBeDealthLater )
	{	
		// An "already owned" error means an earlier purchase was never consumed. Querying the
		// inventory again, this time including the ad-removal id, sends that purchase through
		// queryInventorySucceededEvent to be verified and credited.
		if(error.Contains("Item Already Owned"))
		{
			string[] ids = new string[InAppIDsGold.Length + InAppIDsCash.Length + 1];
			ids[0]=InAppID_AdRemoval;
			InAppIDsGold.CopyTo(ids,1);
			InAppIDsCash.CopyTo(ids,InAppIDsGold.Length+1);
			GoogleIAB.queryInventory( ids );
		}else{
			// As with InAppCompleted, subscribers are cleared after this one notification.
			InAppCanceled();//Temp fix to call only once for iap.
			InAppCanceled=delegate{};
			
		}
	}
	
	
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{

	}
	
	
	void consumePurchaseFailedEvent( string error )
	{

	}

	public static void Purchase_AdRemoval()
	{
		GoogleIAB.purchaseProduct(InAppID_AdRemoval);
	}
	public static void Purchase_Gold(int id)
	{
		// The id is used as an index into InAppIDsGold, so it must be from 0 to 7 or an
		// IndexOutOfRangeException is thrown.
		GoogleIAB.purchaseProduct(InAppIDsGold[id]);
	}
	public static void Purchase_Cash(int id)
	{
		GoogleIAB.purchaseProduct(InAppIDsCash[id]);
	}

	public static void RestorePurchases()
	{
		// The ad-removal id is placed at index 0, followed by the gold ids and then the cash ids.
		// Restored items take the same inventory path as a fresh query.
		string[] ids = new string[InAppIDsGold.Length + InAppIDsCash.Length+1];
		ids[0]=InAppID_AdRemoval;
		InAppIDsGold.CopyTo(ids,1);
		InAppIDsCash.CopyTo(ids,InAppIDsGold.Length+1);
		GoogleIAB.queryInventory( ids );
	}
}
