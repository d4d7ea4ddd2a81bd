using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using ServerConstants;
using UnityEngine;

/// <summary>
/// Client of the game server: sends the request RequestBuilder builds (as JSON, POSTed to
/// ServerURL + page) from a coroutine on the caller, reads the FinalServerResponse, keeps the gang
/// and weapons it returns and calls back with the status code and the server's message.
/// The gang a reply carries is adopted only where the caller leaves the change to the server
/// (sign-in, weapons list, energy refill, mission completion, leaderboard rewards); the others apply it themselves.
/// The adopted gang's health goes to the HealthManager.
/// </summary>
public static class ServerCallHandler
{
	public static void LoginIMEI(MonoBehaviour caller, Action<ResponceStatusCodes, string> callback)
	{
		request req = RequestBuilder.GetLoginRequestObject();
		req.call_params.Add(RequestBuilder.RequestParamKeys.IMEI_Alias, SystemInfo.deviceUniqueIdentifier);
		Send(caller, req, (code, msg, reply) => callback(code, msg), true);
	}

	public static void RegisterUser(MonoBehaviour caller, string email, string gangName, Action<ResponceStatusCodes, string> callback)
	{
		request req = RequestBuilder.GetRegistrationRequestObject(email, gangName);
		req.call_params.Add(RequestBuilder.RequestParamKeys.IMEI_Alias, SystemInfo.deviceUniqueIdentifier);
		Send(caller, req, (code, msg, reply) => callback(code, msg), true);
	}

	/// <summary>
	/// Needs a gang: before a login has filled one, answers UserDoesNotExist without calling the server.
	/// </summary>
	public static void GetWeapons(MonoBehaviour caller, Action<ResponceStatusCodes, string> callback)
	{
		if (Constants.CachedServerData_GangBO == null)
		{
			callback(ResponceStatusCodes.UserDoesNotExist, "Not signed in");
			return;
		}
		Send(caller, RequestBuilder.GetWeaponsRequestObject(), (code, msg, reply) => {
			string json;
			if (code == ResponceStatusCodes.Success && reply.Response.TryGetValue("WeaponCategory", out json))
			{
				List<GunData> guns = new List<GunData>();
				foreach (List<WeaponInfo> category in JsonConvert.DeserializeObject<WeaponCategory>(json).weaponList.Values)
				{
					foreach (WeaponInfo info in category)
					{
						guns.Add(new GunData { id = (int)info.id, name = info.name, currency = info.cash_god, price = (int)info.buyingAmount, isUnlocked = info.count > 0 });
						if (info.discount > 0)
						{
							Constants.discountedWeaponInfo = info;
							Constants.shouldShowPromoWeapon = true;
						}
					}
				}
				Constants.CachedServerData_Weapons = guns;
			}
			callback(code, msg);
		}, true);
	}

	public static void BuyWeapon(MonoBehaviour caller, int itemID, int discounted, Action<ResponceStatusCodes, string, int> callback)
	{
		Send(caller, RequestBuilder.GetWeaponsPurchaseRequestObject(itemID, discounted), (code, msg, reply) => callback(code, msg, itemID));
	}

	public static void BuyRefill(MonoBehaviour caller, int refillType, Action<ResponceStatusCodes, string, int> callback)
	{
		Send(caller, RequestBuilder.GetRefillPurchaseRequestObject(refillType), (code, msg, reply) => callback(code, msg, refillType), refillType == 2);
	}

	public static void SyncMissionStart(MonoBehaviour caller, float energy, float health, int stamina, int type, int missionID, Action<ResponceStatusCodes, string> callback)
	{
		Send(caller, RequestBuilder.GetMissionStartRequestObject((int)energy, (int)health, stamina, type, missionID), (code, msg, reply) => callback(code, msg));
	}

	public static void SyncMissionComplete(MonoBehaviour caller, float energy, float health, int stamina, int killPoints, int xp, int gold, int cash, int type, int missionID, Action<ResponceStatusCodes, string> callback)
	{
		int rank = PreferenceManager.getXP_LEVEL();
		Send(caller, RequestBuilder.GetMissionCompleteRequestObject((int)energy, (int)health, stamina, killPoints, xp, gold, cash, type, missionID), (code, msg, reply) => {
			if (PreferenceManager.getXP_LEVEL() > rank)
				Constants.ShouldShowLevelUp = true;
			callback(code, msg);
		}, true);
	}

	/// <summary>
	/// Calls back with the purchased product id (the sku) as the third argument.
	/// </summary>
	public static void VerifyInappPurchase(MonoBehaviour caller, string purchaseData, string signature, Action<ResponceStatusCodes, string, string> callback)
	{
		Purchase purchase = null;
		try { purchase = JsonConvert.DeserializeObject<Purchase>(purchaseData); }
		catch (JsonException) { }
		if (purchase == null)
		{
			callback(ResponceStatusCodes.Failure, "Unreadable purchase data", string.Empty);
			return;
		}
		Send(caller, RequestBuilder.GetInAppVerifyRequestObject(1, purchaseData, signature, purchase.orderId), (code, msg, reply) => callback(code, msg, purchase.productId));
	}

	/// <summary>
	/// The gang's standing in the tournament of the type (1 daily, 2 weekly, 3 monthly) and its unsent reward news;
	/// on failure the board is null and the news empty.
	/// </summary>
	public static void LoadLeaderboard(MonoBehaviour caller, int leaderboardType, Action<ResponceStatusCodes, string, LeaderBoard, List<LeaderBoardNewsBo>> callback)
	{
		Send(caller, RequestBuilder.GetLoadLeaderboardRequestObject(leaderboardType), (code, msg, reply) => {
			string board, news;
			if (code == ResponceStatusCodes.Success && reply.Response.TryGetValue("LeaderBoard", out board) && reply.Response.TryGetValue("LeaderBoardNews", out news))
				callback(code, msg, JsonConvert.DeserializeObject<LeaderBoard>(board), JsonConvert.DeserializeObject<List<LeaderBoardNewsBo>>(news));
			else
				callback(code == ResponceStatusCodes.Success ? ResponceStatusCodes.Failure : code, msg, null, new List<LeaderBoardNewsBo>());
		}, true);
	}

	public static void PrintMessageInLog(string message)
	{
		Debug.Log("[Server] " + message);
	}

	/// <summary>
	/// Sends the gang's gold, cash and weapons with the plain sync (gw3d_sync.aspx): once a frame at most,
	/// one at a time, from a hidden object that outlives scene loads.
	/// </summary>
	public static void SyncGang()
	{
		if (Constants.CachedServerData_GangBO == null)
			return;
		Syncer().pending = true;
	}

	static GangSync syncer;

	static GangSync Syncer()
	{
		if (syncer == null)
		{
			GameObject go = new GameObject("ServerSync");
			UnityEngine.Object.DontDestroyOnLoad(go);
			syncer = go.AddComponent<GangSync>();
		}
		return syncer;
	}

	class GangSync : MonoBehaviour
	{
		public bool pending;
		// The gang's health the server keeps, handed to the HealthManager once it has started (-1: none to hand).
		public int health = -1;
		bool sending;

		void Update()
		{
			if (health >= 0 && FindObjectOfType<HealthManager>() != null)
			{
				HealthManager.SetHealthValues(health);
				health = -1;
			}
			if (!pending || sending || Constants.CachedServerData_GangBO == null)
				return;
			pending = false;
			sending = true;
			request req = RequestBuilder.GetSyncRequestObject((int)EnergyManager.EnergyValue, (int)HealthManager.HealthValue, 3);
			req.call_params.Add("GangBO", Constants.CachedServerData_GangBO);
			Send(this, req, (code, msg, reply) => sending = false);
		}
	}

	static void Send(MonoBehaviour caller, request req, Action<ResponceStatusCodes, string, respons> done, bool adoptGang = false)
	{
		caller.StartCoroutine(Call(req, done, adoptGang));
	}

	static IEnumerator Call(request req, Action<ResponceStatusCodes, string, respons> done, bool adoptGang)
	{
		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers["Content-Type"] = "application/json";
		string page = (string)req.call_params[RequestBuilder.RequestParamKeys.PageNameAlias];
		WWW www = new WWW(ServerConstants.ServerConstants.ServerURL + page, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(req)), headers);
		yield return www;

		FinalServerResponse reply = null;
		if (string.IsNullOrEmpty(www.error))
		{
			try { reply = JsonConvert.DeserializeObject<FinalServerResponse>(www.text); }
			catch (JsonException) { }
		}
		if (reply == null || reply.ServerResponse == null || reply.ServerResponse.Status == null || reply.ServerResponse.Response == null)
		{
			done(ResponceStatusCodes.Failure, string.IsNullOrEmpty(www.error) ? "Unreadable reply from " + page : www.error, null);
			yield break;
		}

		ResponceStatusCodes code;
		if (!Enum.TryParse(reply.ServerResponse.Status.status, out code))
			code = ResponceStatusCodes.Failure;
		string gang;
		if (adoptGang && reply.ServerResponse.Response.TryGetValue("GangBO", out gang))
		{
			Constants.CachedServerData_GangBO = JsonConvert.DeserializeObject<gangBO>(gang);
			Syncer().health = Constants.CachedServerData_GangBO.health;
		}
		done(code, string.Join("\n", reply.ServerResponse.Status.info.Values), reply.ServerResponse);
	}
}
