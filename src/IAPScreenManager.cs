/*
 * Runs the main menu's store screen. It tweens the coin and cash panels in and out, forwards offer
 * choices to InAppHandler, and fills price labels from the shared price list. Start waits 0.2
 * seconds before it takes MainMenuManager.Instance, so the handlers that use MenuScript need that
 * wait to have finished. Most handlers that open a panel or start buying currency also append an
 * event to the analytics flow string and report it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class IAPScreenManager : MonoBehaviour 
{
	public AnimateTweenUsingPositionArray CoinsPanel;
	public AnimateTweenUsingPositionArray CashPanel;
	public AnimateTweenUsingPositionArray CoinsButton;
	public AnimateTweenUsingPositionArray CashButton;
	public AnimateTweenUsingPositionArray IAPScreen;
	
	/// <summary>
	/// Set to 2 whenever a currency panel is opened directly.
	/// </summary>
	private int Scene;
	private MainMenuManager MenuScript;	
	
	public InappProduct[] inAppPrices;
	
	/// <summary>
	/// Serializable so that product ids and price label objects can be filled in from the
	/// inspector.
	/// </summary>
	[System.Serializable]
	public class InappProduct
	{
		public string productId;
		public GameObject priceText;
	}
	
	private IEnumerator Start()
	{
		// MenuScript is assigned only after this wait. The menu manager then receives this
		// object's tween component as its IAP screen.
		yield return new WaitForSeconds(0.2f);
		
		MenuScript = MainMenuManager.Instance;
		MenuScript.IAPScreen = gameObject.GetComponent<AnimateTweenUsingPositionArray>(); 
		
		getLocalPrices();
	}
	
	private void Update()
	{
		
	}
	
	public void onGetCoins()
	{
		MenuScript.OnIAPGetCoins();
		
		//GAnalysis
		Constants.EventFlowString += ":AddGold";
		Constants.ReportEventFlowString();
		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":AddGold", ":Play");
	}
	public void onGetCoins(bool noLogs)
	{
		MenuScript.OnIAPGetCoins();
		
		//GAnalysis
		Constants.EventFlowString += ":AddGold";
		Constants.ReportEventFlowString();
		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":AddGold", ":Play");
	}
	
	public void onGetCash()
	{
		MenuScript.OnIAPGetCash();
		
		//GAnalysis
		Constants.EventFlowString += ":AddCash";
		Constants.ReportEventFlowString();
		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":AddCash", ":Play");
	}
	
	public void onDirectCoins()
	{
		// Sets the menu's IAP view flag, tweens the cash panel and both currency buttons to
		// position index 1, and tweens the IAP screen and coin panel to index 0.
		Scene = 2;
		MenuScript.isIAPView = true;
		
		//off the currency panels
		CashPanel.MoveToPostion(1, false, 0);
		CoinsButton.MoveToPostion(1, false, 0);
		CashButton.MoveToPostion(1, false, 0);
		
		//on the Coins panel
		IAPScreen.MoveToPostion(0, false, 0.2f);
		CoinsPanel.MoveToPostion(0, false, 0.2f);
		
		//GAnalysis
		Constants.EventFlowString += ":AddGold";
		Constants.ReportEventFlowString();
		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":AddGold", ":Play");
	}
	/// <summary>
	/// Makes the same panel moves as onDirectCoins but skips the analytics logging.
	/// </summary>
	public void onDirectCoins(bool nolog)
	{
		Scene = 2;
		MenuScript.isIAPView = true;
		
		//off the currency panels
		CashPanel.MoveToPostion(1, false, 0);
		CoinsButton.MoveToPostion(1, false, 0);
		CashButton.MoveToPostion(1, false, 0);
		
		//on the Coins panel
		IAPScreen.MoveToPostion(0, false, 0.2f);
		CoinsPanel.MoveToPostion(0, false, 0.2f);
	}
	
	/// <summary>
	/// Mirrors onDirectCoins with the coin and cash panels swapped, and logs :AddCash.
	/// </summary>
	public void onDirectCash()
	{
		Scene = 2;
		MenuScript.isIAPView = true;
		
		//off the currency panels
		CoinsPanel.MoveToPostion(1, false, 0);
		CoinsButton.MoveToPostion(1, false, 0);
		CashButton.MoveToPostion(1, false, 0);
		
		//on the Cash panel
		IAPScreen.MoveToPostion(0, false, 0.2f);
		CashPanel.MoveToPostion(0, false, 0.2f);
		
		//GAnalysis
		Constants.EventFlowString += ":AddCash";
		Constants.ReportEventFlowString();
		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":AddCash", ":Play");
	}
	
	public void onBACK()
	{
		MenuScript.OnBackButtonPressed();
	}
	
	public void GoldOfferSelected(int id)
	{
		InAppHandler.Purchase_Gold(id);
	}
	
	public void CashOfferSelected(int id)
	{
		InAppHandler.Purchase_Cash(id);
	}
	
	void removeAdsSelected()
	{
		InAppHandler.Purchase_AdRemoval();
		// The design event name includes the current level number, followed by the store's
		// RemoveAds action.
		GAManager.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber().ToString()+":Store:RemoveAds");
	}
	
	public void getLocalPrices()
	{
		// Labels stay unchanged when no prices are loaded. Otherwise, each product whose id is in
		// InApp_PriceList gets that price as its TextMesh text, and unknown ids are skipped.
		if(Constants.InApp_PriceList.Count > 0)
		{
			for(int i = 0; i < inAppPrices.Length; i++)
			{
				if(Constants.InApp_PriceList.ContainsKey(inAppPrices[i].productId))
				{
					inAppPrices[i].priceText.GetComponent<TextMesh>().text = Constants.InApp_PriceList[inAppPrices[i].productId];
				}
			}
		}

		foreach (KeyValuePair<string, string> entry in Constants.InApp_PriceList)
		{
		}	
	}
}
