/*
 * Builds the parameter set for each server call. Every builder creates a request, adds the same
 * build type, app type and page name entries, then adds the values its call needs. All builders
 * except login, registration and in-app also add the gang id from
 * Constants.CachedServerData_GangBO. Key strings come from the nested RequestParamKeys class, so
 * the builders only choose keys and values. Nothing is sent here; each method just returns the
 * filled request.
 */
using ServerConstants;
using UnityEngine;

public static class RequestBuilder
{

	#region "HTTPReques"

	/// <summary>
	/// Login sends only the three common entries, so it needs no cached gang data.
	/// </summary>
	public static request GetLoginRequestObject()
	{
		request _request = new request();
        // These three entries open every builder, and their numeric values are repeated in each
        // method, so a change has to be made in all of them.
        _request.call_params.Add(RequestParamKeys.BuildTypeAlias, 2);
		_request.call_params.Add(RequestParamKeys.AppTypeAlias, 2600);
		_request.call_params.Add(RequestParamKeys.PageNameAlias, "gw3d_login.aspx");

		return _request;
	}
	/// <summary>
	/// Email and gang name are added as given, with no checks here, and, like login, without a gang
	/// id.
	/// </summary>
	public static request GetRegistrationRequestObject(string email, string gangName)
	{
		request _request = new request();

        _request.call_params.Add(RequestParamKeys.BuildTypeAlias, 2);
		_request.call_params.Add(RequestParamKeys.AppTypeAlias, 2600);
		_request.call_params.Add(RequestParamKeys.PageNameAlias, "gw3d_register.aspx");

		_request.call_params.Add(RequestParamKeys.EmailAlias, email);
		_request.call_params.Add(RequestParamKeys.GangNameAlias, gangName);
		return _request;
	}
    
    public static request GetWeaponsRequestObject()
	{
		request _request = new request();
		_request.call_params.Add(RequestParamKeys.BuildTypeAlias, 2);
		_request.call_params.Add(RequestParamKeys.AppTypeAlias, 2600);
		_request.call_params.Add(RequestParamKeys.PageNameAlias, "gw3d_getweaponsList.aspx");
		// Reads the cached gang, so Constants.CachedServerData_GangBO must already hold the
		// player's gang before this or any later gang-id builder runs.
		_request.call_params.Add(RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId);

		return _request;
	}

	public static request GetWeaponsPurchaseRequestObject(int itemID, int discounted)
	{
		request _request = new request();
		_request.call_params.Add(RequestParamKeys.BuildTypeAlias, 2);
		_request.call_params.Add(RequestParamKeys.AppTypeAlias, 2600);
		_request.call_params.Add(RequestParamKeys.PageNameAlias, "gw3d_store.aspx");
		_request.call_params.Add(RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId);
		// Item id and discount flag are sent as given. GetItemUpgradedRequestObject uses the same
		// store page but sends deductions instead.
		_request.call_params.Add(RequestParamKeys.ItemIDAlias, itemID);
		_request.call_params.Add(RequestParamKeys.IsDiscountedAlias, discounted);

		return _request;
	}

	public static request GetRefillPurchaseRequestObject(int refillTpye)
	{
		request _request = new request();
		_request.call_params.Add(RequestParamKeys.BuildTypeAlias, 2);
		_request.call_params.Add(RequestParamKeys.AppTypeAlias, 2600);
		_request.call_params.Add(RequestParamKeys.PageNameAlias, "gw3d_AvailstatsRefill.aspx");
		_request.call_params.Add(RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId);
		// The refill type goes out under the plain key "Id".
		_request.call_params.Add(RequestParamKeys.RefillTpyeAlias, refillTpye);

		return _request;
	}

	public static request GetSyncRequestObject(int energy, int health, int stamina)
	{
		request _request = new request();
		_request.call_params.Add(RequestParamKeys.BuildTypeAlias, 2);
		_request.call_params.Add(RequestParamKeys.AppTypeAlias, 2600);
		_request.call_params.Add(RequestParamKeys.PageNameAlias, "gw3d_sync.aspx");
		_request.call_params.Add(RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId);
		// Sync and mission start use the same page and differ by this flag: it is 0 here and 1 in
		// GetMissionStartRequestObject, which also adds mission type and id.
		_request.call_params.Add(RequestParamKeys.SyncMissionStartStatusAlias, 0);
		_request.call_params.Add(RequestParamKeys.SyncEnergyAlias, energy);
		_request.call_params.Add(RequestParamKeys.SyncHealthAlias, health);
		_request.call_params.Add(RequestParamKeys.SyncStaminaAlias, stamina);

		return _request;
	}

	public static request GetMissionStartRequestObject(int energy, int health, int stamina, int type, int missionID)
	{
		request _request = new request();
		_request.call_params.Add(RequestParamKeys.BuildTypeAlias, 2);
		_request.call_params.Add(RequestParamKeys.AppTypeAlias, 2600);
		_request.call_params.Add(RequestParamKeys.PageNameAlias, "gw3d_sync.aspx");
		_request.call_params.Add(RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId);
		_request.call_params.Add(RequestParamKeys.SyncMissionStartStatusAlias, 1);
		_request.call_params.Add(RequestParamKeys.SyncEnergyAlias, energy);
		_request.call_params.Add(RequestParamKeys.SyncHealthAlias, health);
		_request.call_params.Add(RequestParamKeys.SyncStaminaAlias, stamina);
		_request.call_params.Add(RequestParamKeys.SyncMissionTypeAlias, type);
		_request.call_params.Add(RequestParamKeys.SyncMissionIDAlias, missionID);
		return _request;
	}

	public static request GetMissionCompleteRequestObject(int energy, int health, int stamina, int killPoints, int xp, int gold, double cash, int type, int missionID)
	{
		request _request = new request();
		_request.call_params.Add(RequestParamKeys.BuildTypeAlias, 2);
		_request.call_params.Add(RequestParamKeys.AppTypeAlias, 2600);
		_request.call_params.Add(RequestParamKeys.PageNameAlias, "gw3d_MissionCompleted.aspx");
		_request.call_params.Add(RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId);
		// The mission-start flag is 1 here too, as in the start call, but on the mission-completed
		// page with the gained amounts added. Cash is the only gain taken as a double.
		_request.call_params.Add(RequestParamKeys.SyncMissionStartStatusAlias, 1);
		_request.call_params.Add(RequestParamKeys.SyncEnergyAlias, energy);
		_request.call_params.Add(RequestParamKeys.SyncHealthAlias, health);
		_request.call_params.Add(RequestParamKeys.SyncStaminaAlias, stamina);
		_request.call_params.Add(RequestParamKeys.MissionCompleteKillPointsAlias, killPoints);
		_request.call_params.Add(RequestParamKeys.MissionCompleteXPPointsAlias, xp);
		_request.call_params.Add(RequestParamKeys.MissionCompleteGoldAlias, gold);
		_request.call_params.Add(RequestParamKeys.MissionCompleteCashAlias, cash);
		_request.call_params.Add(RequestParamKeys.SyncMissionTypeAlias, type);
		_request.call_params.Add(RequestParamKeys.SyncMissionIDAlias, missionID);

		return _request;
	}

	public static request GetLoadLeaderboardRequestObject(int leaderboardType)
	{
		request _request = new request();
		_request.call_params.Add(RequestParamKeys.BuildTypeAlias, 2);
		_request.call_params.Add(RequestParamKeys.AppTypeAlias, 2600);
		_request.call_params.Add(RequestParamKeys.PageNameAlias, "gw3d_LeadersBoard.aspx");
		_request.call_params.Add(RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId);
		// The category is passed through unchecked; the leaderboard view works with types 1 to 3.
		_request.call_params.Add(RequestParamKeys.LeaderboardTypeAlias, leaderboardType);

		return _request;
	}

	/// <summary>
	/// Takes no gang id. Instead it sends fixed game key and market strings, with the purchase
	/// JSON, signature and order id exactly as given.
	/// </summary>
	public static request GetInAppVerifyRequestObject(int actionType, string jsonData, string signature, string orderID)
	{
		request _request = new request();
		_request.call_params.Add(RequestParamKeys.BuildTypeAlias, 2);
		_request.call_params.Add(RequestParamKeys.AppTypeAlias, 2600);
		_request.call_params.Add(RequestParamKeys.PageNameAlias, "gw3d_inAppServerLogs.aspx");
		_request.call_params.Add(RequestParamKeys.GameIDAlias, "com.minolin.frontline.alienshooter");
		_request.call_params.Add(RequestParamKeys.InAppMarketAlias, "google");
		_request.call_params.Add(RequestParamKeys.InAppActionTypeAlias, actionType);
		_request.call_params.Add(RequestParamKeys.InAppJSONDataAlias, jsonData);
		_request.call_params.Add(RequestParamKeys.InAppSignatureAlias, signature);
		_request.call_params.Add(RequestParamKeys.InAppOrderIDAlias, orderID);

		return _request;
	}
	
	public static request GetItemUpgradedRequestObject(int cashDelta, int goldDelta)
	{
		request _request = new request();
		_request.call_params.Add(RequestParamKeys.BuildTypeAlias, 2);
		_request.call_params.Add(RequestParamKeys.AppTypeAlias, 2600);
		_request.call_params.Add(RequestParamKeys.PageNameAlias, "gw3d_store.aspx");
		_request.call_params.Add(RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId);
		// Deduction amounts are passed through unchanged, with no sign check.
		_request.call_params.Add(RequestParamKeys.cashDelta, cashDelta);
		_request.call_params.Add(RequestParamKeys.goldDelta, goldDelta);
		// This flag, set to 1 with the two deductions, replaces the item id and discount flag that
		// the purchase call sends to the same page.
		_request.call_params.Add(RequestParamKeys.IsUpgradeItems, 1);
		
		return _request;
	}
	#endregion

    /// <summary>
    /// Several C# names differ from their wire strings, for example RefillTpyeAlias is "Id" and
    /// EmailAlias is "eid", so look at the value rather than the name.
    /// </summary>
    public static class RequestParamKeys
	{
		public const string IMEI_Alias = "imeiNumber";
        public const string BuildTypeAlias = "buildType";
        public const string AppTypeAlias = "appType";
		public const string PageNameAlias = "PageName";

		public const string EmailAlias = "eid";
		public const string GangNameAlias = "name";
		public const string GangIDAlias = "gangId";
		public const string GameIDAlias = "gameKey";
		
		public const string ItemIDAlias = "ItemId";
		public const string IsDiscountedAlias = "IsDiscounted";
		public const string RefillTpyeAlias = "Id";

		
		/// <summary>
		/// Sync, mission start and mission complete all send current energy, health and stamina
		/// under these keys.
		/// </summary>
		public const string SyncEnergyAlias = "CurrentEnergy";
		public const string SyncHealthAlias = "CurrentHealth";
		public const string SyncStaminaAlias = "CurrentStamina";
		public const string SyncMissionStartStatusAlias = "missionStart";
		
		public const string SyncMissionTypeAlias = "missionType";
		public const string SyncMissionIDAlias = "missionID";
		
		public const string MissionCompleteKillPointsAlias = "KillPointsGained";
		public const string MissionCompleteXPPointsAlias = "ExperiencePointsGained";
		public const string MissionCompleteCashAlias = "CashGained";
		public const string MissionCompleteGoldAlias = "GoldGained";
		
		public const string LeaderboardTypeAlias = "leaderBoardCategory";

		public const string InAppSignatureAlias = "signature";
		public const string InAppJSONDataAlias = "jsonData";
		public const string InAppActionTypeAlias = "actionType";
		public const string InAppOrderIDAlias = "orderId";
		public const string InAppMarketAlias = "market";

		public const string cashDelta = "cashTodeduct";
		public const string goldDelta = "goldTodeduct";
		public const string IsUpgradeItems = "IsUpgradeItems";
	}
}
