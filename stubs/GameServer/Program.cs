// The game server stand-in: serves the gw3d_*.aspx pages of the game's server client over HTTP on 127.0.0.1 (see README).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

// One player account ("gang"), as the server keeps it.
public class Gang
{
	public int GangId;
	public string name;
	public string eid;
	public string imei;
	public int gold;
	public int CashInHand;
	public int experiencePoints;
	public int killPoints;
	public int TP;
	public int energy;
	public int health;
	public int missionID;
	public List<int> weapons = new List<int>();
}

// What the server stores: its settings, the gangs and the in-app orders it has verified.
public class ServerState
{
	public int latestBuildNumber = 2;
	public string marketURL = "market://details?id=com.minolin.frontline.alienshooter";
	public string gameKey = "com.minolin.frontline.alienshooter";
	public int startGold = 20;
	public int startCash = 500;
	public int startTP = 2;
	public int refillPriceGold = 10;
	public int energyPerMission = 10;
	public int nextGangId = 1;
	public List<Gang> gangs = new List<Gang>();
	public List<string> orders = new List<string>();
	public List<ScoreEntry> scores = new List<ScoreEntry>();
	public List<NewsEntry> news = new List<NewsEntry>();
	// Tournaments already rewarded, as "type:start date".
	public List<string> settled = new List<string>();
	public int nextNewsId = 1;
}

// Kill points one mission completion sent, kept with its time for the tournament periods.
public class ScoreEntry
{
	public int GangId;
	public DateTime time;
	public int points;
}

// A gang's news (the game's LeaderBoardNewsBo); its reward (gold, cash, a gun) is granted when the news is sent.
public class NewsEntry
{
	public int id;
	public int gangid;
	public int sent;
	public string news;
	public DateTime datetime;
	public int gold;
	public double cash;
	public double newscategory;
	public string newsTitle;
	public int itemid;
}

// The reward for a place in a tournament (the game's LeaderboarRewardBO); leaderboardType 1 daily, 2 weekly, 3 monthly.
public class RewardEntry
{
	public int leaderboardType;
	public int position;
	public int Category;
	public int gold;
	public double cash;
	public int itemid;
	public string discription;
}

// One entry of the weapons list (weapons.json beside the program).
public class WeaponEntry
{
	public int id;
	public string name;
	public int type;
	public int currency;
	public int price;
	public int discount;
}

public static class GameServer
{
	// "host:port" of the server; the game reads the same setting.
	public const string AddressSetting = "GAME_SERVER";
	public const string StateFileSetting = "GAME_SERVER_STATE";
	public const string DefaultAddress = "127.0.0.1:8931";

	public static ServerState State;
	static List<WeaponEntry> weapons;
	static string stateFile;
	static HttpListener listener;
	static readonly object sync = new object();

	public static int Port
	{
		get
		{
			string address = Environment.GetEnvironmentVariable(AddressSetting);
			if (string.IsNullOrEmpty(address))
				address = DefaultAddress;
			return int.Parse(address.Substring(address.LastIndexOf(':') + 1));
		}
	}

	public static void Start(int port, string stateFilePath)
	{
		stateFile = stateFilePath;
		State = File.Exists(stateFile) ? JsonConvert.DeserializeObject<ServerState>(File.ReadAllText(stateFile)) : new ServerState();
		weapons = JsonConvert.DeserializeObject<List<WeaponEntry>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "weapons.json")));
		listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		HttpListener own = listener;
		new Thread(() => Serve(own)) { IsBackground = true }.Start();
		Console.WriteLine("Game server on 127.0.0.1:" + port + ", state in " + stateFile);
	}

	public static void Stop()
	{
		if (listener == null)
			return;
		listener.Close();
		listener = null;
	}

	static void Serve(HttpListener own)
	{
		while (own.IsListening)
		{
			HttpListenerContext context;
			try { context = own.GetContext(); }
			catch (Exception) { return; }
			string body;
			try { body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd(); }
			catch (Exception) { continue; }
			string page = context.Request.Url.AbsolutePath.TrimStart('/');
			string reply;
			try
			{
				JObject call = (JObject)JObject.Parse(body)["call_params"];
				lock (sync)
					reply = Answer(page, call).ToString(Formatting.None);
			}
			catch (Exception e)
			{
				reply = Reply("Failure", "Bad request: " + e.Message, null).ToString(Formatting.None);
			}
			byte[] bytes = Encoding.UTF8.GetBytes(reply);
			try
			{
				context.Response.ContentType = "application/json";
				context.Response.ContentLength64 = bytes.Length;
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
			catch (Exception) { }
		}
	}

	// The reply as the game reads it: FinalServerResponse { ServerResponse: respons { Status, Response } }.
	static JObject Reply(string status, string message, JObject response)
	{
		JObject info = new JObject();
		info["0"] = message;
		return new JObject(new JProperty("ServerResponse", new JObject(
			new JProperty("Status", new JObject(new JProperty("status", status), new JProperty("info", info))),
			new JProperty("Response", response ?? new JObject()))));
	}

	static JObject Ok(string message, Gang gang, string key = null, object value = null)
	{
		JObject response = new JObject();
		if (gang != null)
		{
			JObject bo = JObject.FromObject(gang);
			bo.Remove("imei");
			bo.Remove("eid");
			response["GangBO"] = bo.ToString(Formatting.None);
		}
		if (key != null)
			response[key] = JsonConvert.SerializeObject(value);
		return Reply("Success", message, response);
	}

	static int Int(JObject call, string key)
	{
		JToken t = call[key];
		return t == null || t.Type == JTokenType.Null ? 0 : (int)Math.Floor((double)t);
	}

	static string Str(JObject call, string key)
	{
		JToken t = call[key];
		return t == null || t.Type == JTokenType.Null ? string.Empty : ((string)t).Trim();
	}

	static JObject Answer(string page, JObject call)
	{
		string named = Str(call, "PageName");
		if (named.Length > 0)
			page = named;
		if (Int(call, "buildType") < State.latestBuildNumber)
			return Reply("ForceUpdateBuild", State.marketURL, null);
		if (page == "gw3d_login.aspx")
		{
			Gang known = State.gangs.FirstOrDefault(g => g.imei == Str(call, "imeiNumber"));
			if (known == null)
				return Reply("UserDoesNotExist", "No gang is registered on this device.", null);
			return Ok("Welcome back, " + known.name, known);
		}
		if (page == "gw3d_register.aspx")
			return Register(Str(call, "eid"), Str(call, "name"), Str(call, "imeiNumber"));
		if (page == "gw3d_inAppServerLogs.aspx")
			return VerifyInApp(call);
		Gang gang = State.gangs.FirstOrDefault(g => g.GangId == Int(call, "gangId"));
		if (gang == null)
			return Reply("UserDoesNotExist", "Unknown gang " + Int(call, "gangId") + ".", null);
		switch (page)
		{
			case "gw3d_getweaponsList.aspx":
				return Ok("Weapons: " + weapons.Count, gang, "WeaponCategory", WeaponList(gang));
			case "gw3d_store.aspx":
				return Int(call, "IsUpgradeItems") == 1 ? Upgrade(gang, Int(call, "cashTodeduct"), Int(call, "goldTodeduct")) : Buy(gang, Int(call, "ItemId"), Int(call, "IsDiscounted") == 1);
			case "gw3d_AvailstatsRefill.aspx":
				return Refill(gang, Int(call, "Id"));
			case "gw3d_sync.aspx":
				return Sync(gang, call);
			case "gw3d_MissionCompleted.aspx":
				gang.energy = Int(call, "CurrentEnergy");
				gang.health = Int(call, "CurrentHealth");
				gang.killPoints += Int(call, "KillPointsGained");
				gang.TP += Int(call, "KillPointsGained");
				gang.experiencePoints += Int(call, "ExperiencePointsGained");
				gang.gold += Int(call, "GoldGained");
				gang.CashInHand += Int(call, "CashGained");
				gang.missionID = 0;
				State.scores.Add(new ScoreEntry { GangId = gang.GangId, time = DateTime.UtcNow, points = Int(call, "KillPointsGained") });
				Save();
				return Ok("Mission " + Int(call, "missionID") + " completed.", gang);
			case "gw3d_LeadersBoard.aspx":
				Settle(DateTime.UtcNow);
				List<NewsEntry> news = Deliver(gang);
				JObject board = Ok("Leaderboard", gang, "LeaderBoard", Leaders(gang, Int(call, "leaderBoardCategory"), DateTime.UtcNow));
				board["ServerResponse"]["Response"]["LeaderBoardNews"] = JsonConvert.SerializeObject(news);
				return board;
		}
		return Reply("Failure", "Unknown page " + page + ".", null);
	}

	static JObject Register(string eid, string name, string imei)
	{
		if (name.Length == 0)
			return Reply("Failure", "A gang name is needed.", null);
		if (eid.Length > 0 && State.gangs.Any(g => g.eid == eid))
			return Reply("DuplicateEmail", "The e-mail " + eid + " is already registered.", null);
		if (State.gangs.Any(g => string.Equals(g.name, name, StringComparison.OrdinalIgnoreCase) || (imei.Length > 0 && g.imei == imei)))
			return Reply("DuplicateValues_EMAIL_IMEI_NAME", "The gang name or device is already registered.", null);
		Gang gang = new Gang { GangId = State.nextGangId++, name = name, eid = eid, imei = imei, gold = State.startGold, CashInHand = State.startCash, TP = State.startTP, energy = 100, health = 100 };
		gang.weapons.Add(2);
		State.gangs.Add(gang);
		Save();
		return Ok("Gang " + name + " registered.", gang);
	}

	static JObject WeaponList(Gang gang)
	{
		JObject list = new JObject();
		foreach (WeaponEntry w in weapons)
		{
			string category = "Type" + w.type;
			if (list[category] == null)
				list[category] = new JArray();
			((JArray)list[category]).Add(new JObject(new JProperty("id", w.id), new JProperty("name", w.name), new JProperty("count", gang.weapons.Contains(w.id) ? 1 : 0),
				new JProperty("type", w.type), new JProperty("cash_god", w.currency), new JProperty("buyingAmount", w.price),
				new JProperty("discount", w.discount), new JProperty("discountedbuyingAmount", w.price * (100 - w.discount) / 100)));
		}
		return new JObject(new JProperty("weaponList", list));
	}

	static JObject Pay(Gang gang, int currency, int amount)
	{
		if (currency == 2 && gang.gold < amount)
			return Reply("StoreNotEnoughGold", "Not enough gold: " + gang.gold + " of " + amount + ".", null);
		if (currency != 2 && gang.CashInHand < amount)
			return Reply("StoreNotEnoughCash", "Not enough cash: " + gang.CashInHand + " of " + amount + ".", null);
		if (currency == 2)
			gang.gold -= amount;
		else
			gang.CashInHand -= amount;
		return null;
	}

	static JObject Buy(Gang gang, int itemId, bool discounted)
	{
		WeaponEntry w = weapons.FirstOrDefault(x => x.id == itemId);
		if (w == null)
			return Reply("Failure", "Unknown weapon " + itemId + ".", null);
		if (gang.weapons.Contains(itemId))
			return Ok(w.name + " is already owned.", gang);
		JObject refused = Pay(gang, w.currency, discounted ? w.price * (100 - w.discount) / 100 : w.price);
		if (refused != null)
			return refused;
		gang.weapons.Add(itemId);
		Save();
		return Ok(w.name + " bought.", gang);
	}

	static JObject Upgrade(Gang gang, int cash, int gold)
	{
		if (gang.CashInHand < cash)
			return Reply("StoreNotEnoughCash", "Not enough cash: " + gang.CashInHand + " of " + cash + ".", null);
		if (gang.gold < gold)
			return Reply("StoreNotEnoughGold", "Not enough gold: " + gang.gold + " of " + gold + ".", null);
		gang.CashInHand -= cash;
		gang.gold -= gold;
		Save();
		return Ok("Upgrade paid.", gang);
	}

	// Refill type 1 is health, 2 is energy; each costs refillPriceGold gold.
	static JObject Refill(Gang gang, int type)
	{
		if (type != 1 && type != 2)
			return Reply("Failure", "Unknown refill " + type + ".", null);
		JObject refused = Pay(gang, 2, State.refillPriceGold);
		if (refused != null)
			return refused;
		if (type == 1)
			gang.health = 100;
		else
			gang.energy = 100;
		Save();
		return Ok((type == 1 ? "Health" : "Energy") + " refilled.", gang);
	}

	static JObject Sync(Gang gang, JObject call)
	{
		int energy = Int(call, "CurrentEnergy");
		if (Int(call, "missionStart") == 1 && energy < State.energyPerMission)
			return Reply("NotEnoughEnergy", "Energy " + energy + " is below " + State.energyPerMission + ".", null);
		gang.energy = energy;
		gang.health = Int(call, "CurrentHealth");
		// The plain sync carries the client's wallet: its gold and cash stand, its weapons join the owned ones.
		if (call["GangBO"] is JObject wallet)
		{
			gang.gold = Int(wallet, "gold");
			gang.CashInHand = Int(wallet, "CashInHand");
			gang.weapons = gang.weapons.Union(wallet["weapons"].Values<int>()).ToList();
		}
		if (Int(call, "missionStart") == 1)
			gang.missionID = Int(call, "missionID");
		Save();
		return Ok(gang.missionID > 0 ? "Mission " + gang.missionID + " started." : "Synced.", gang);
	}

	static JObject VerifyInApp(JObject call)
	{
		JObject purchase;
		try { purchase = JObject.Parse(Str(call, "jsonData")); }
		catch (JsonException) { return Reply("Failure", "Unreadable purchase data.", null); }
		string order = (string)purchase["orderId"] ?? string.Empty;
		if (Str(call, "signature").Length == 0 || order.Length == 0 || order != Str(call, "orderId"))
			return Reply("Failure", "Purchase not signed or order id mismatch.", null);
		if ((string)purchase["packageName"] != Str(call, "gameKey") || (int?)purchase["purchaseState"] != 0)
			return Reply("Failure", "Purchase is not for this game or not paid.", null);
		if (State.orders.Contains(order))
			return Reply("Failure", "Order " + order + " was already verified.", null);
		State.orders.Add(order);
		Save();
		return Reply("Success", "Order " + order + " (" + (string)purchase["productId"] + ") verified.", null);
	}

	public static readonly RewardEntry[] Rewards = {
		new RewardEntry { leaderboardType = 1, position = 1, Category = 1, gold = 5, cash = 200, discription = "Daily winner" },
		new RewardEntry { leaderboardType = 1, position = 2, Category = 1, cash = 100, discription = "Daily runner-up" },
		new RewardEntry { leaderboardType = 2, position = 1, Category = 1, gold = 20, cash = 500, itemid = 4, discription = "Weekly winner" },
		new RewardEntry { leaderboardType = 2, position = 2, Category = 1, gold = 10, discription = "Weekly runner-up" },
		new RewardEntry { leaderboardType = 3, position = 1, Category = 1, gold = 50, cash = 1000, itemid = 6, discription = "Monthly winner" },
		new RewardEntry { leaderboardType = 3, position = 2, Category = 1, gold = 20, cash = 500, discription = "Monthly runner-up" } };

	static readonly string[] PeriodNames = { "", "daily", "weekly", "monthly" };

	// Tournaments: a day, a week from Sunday, a calendar month (UTC); any other type counts as daily.
	public static DateTime PeriodStart(int type, DateTime time)
	{
		DateTime day = time.Date;
		if (type == 2)
			return day.AddDays(-(int)day.DayOfWeek);
		if (type == 3)
			return new DateTime(day.Year, day.Month, 1);
		return day;
	}

	static DateTime PeriodEnd(int type, DateTime start)
	{
		return type == 2 ? start.AddDays(7) : type == 3 ? start.AddMonths(1) : start.AddDays(1);
	}

	// Every gang with the kill points its missions sent in [from, to), best first (the older gang first on a tie).
	static List<KeyValuePair<Gang, int>> Ranked(DateTime from, DateTime to)
	{
		return State.gangs.Select(g => new KeyValuePair<Gang, int>(g, State.scores.Where(s => s.GangId == g.GangId && s.time >= from && s.time < to).Sum(s => s.points)))
			.OrderByDescending(p => p.Value).ThenBy(p => p.Key.GangId).ToList();
	}

	// Once the previous day, week or month is over, its placed gangs (with points) get their reward as news.
	static void Settle(DateTime now)
	{
		for (int type = 1; type <= 3; type++)
		{
			DateTime end = PeriodStart(type, now);
			DateTime start = PeriodStart(type, end.AddDays(-1));
			string key = type + ":" + start.ToString("yyyy-MM-dd");
			if (State.settled.Contains(key))
				continue;
			State.settled.Add(key);
			List<KeyValuePair<Gang, int>> ranked = Ranked(start, end).Where(p => p.Value > 0).ToList();
			foreach (RewardEntry r in Rewards.Where(r => r.leaderboardType == type && r.position <= ranked.Count))
			{
				KeyValuePair<Gang, int> placed = ranked[r.position - 1];
				State.news.Add(new NewsEntry { id = State.nextNewsId++, gangid = placed.Key.GangId, datetime = now, gold = r.gold, cash = r.cash, itemid = r.itemid, newscategory = r.Category,
					newsTitle = PeriodNames[type].ToUpper() + " TOURNAMENT", news = placed.Key.name + " placed #" + r.position + " in the " + PeriodNames[type] + " tournament with " + placed.Value + " kill points." });
			}
		}
		Save();
	}

	// The gang's unsent news, marked sent; each grants its reward now, so a reward reaches the gang once.
	static List<NewsEntry> Deliver(Gang gang)
	{
		List<NewsEntry> news = State.news.Where(n => n.gangid == gang.GangId && n.sent == 0).ToList();
		foreach (NewsEntry n in news)
		{
			n.sent = 1;
			gang.gold += n.gold;
			gang.CashInHand += (int)n.cash;
			if (n.itemid > 0 && !gang.weapons.Contains(n.itemid))
				gang.weapons.Add(n.itemid);
		}
		Save();
		return news;
	}

	// The asking gang's standing in the current tournament of the type: count is its points, TopNPercent the points needed to be in the top N%.
	static JObject Leaders(Gang gang, int category, DateTime now)
	{
		DateTime start = PeriodStart(category, now);
		List<KeyValuePair<Gang, int>> ranked = Ranked(start, PeriodEnd(category, start));
		Func<int, int> top = percent => ranked[Math.Max(0, (int)Math.Ceiling(ranked.Count * percent / 100.0) - 1)].Value;
		JArray list = new JArray(ranked.Take(10).Select(p => new JObject(new JProperty("GangId", p.Key.GangId), new JProperty("name", p.Key.name),
			new JProperty("killPoints", p.Value), new JProperty("experiencePoints", p.Key.experiencePoints))));
		Func<int, double> left = type => (PeriodEnd(type, PeriodStart(type, now)) - now).TotalSeconds;
		Func<int, JArray> rewards = type => JArray.FromObject(Rewards.Where(r => r.leaderboardType == type));
		return new JObject(new JProperty("leaderBoardCategory", category), new JProperty("name", PeriodNames[Math.Max(1, Math.Min(3, category))]),
			new JProperty("count", ranked.First(p => p.Key == gang).Value), new JProperty("UserPosition", ranked.FindIndex(p => p.Key == gang) + 1),
			new JProperty("TotalUserCount", ranked.Count), new JProperty("Top1Percent", top(1)), new JProperty("Top5Percent", top(5)),
			new JProperty("Top20Percent", top(20)), new JProperty("Top50Percent", top(50)), new JProperty("ListGang", list),
			new JProperty("dailyRemainingSeconds", left(1)), new JProperty("WeeklyRemainingSeconds", left(2)), new JProperty("MonthlyRemainingSeconds", left(3)),
			new JProperty("dilyRewardLeaderBoard", rewards(1)), new JProperty("WeeklyRewardLeaderBoard", rewards(2)), new JProperty("MonthlyRewardLeaderBoard", rewards(3)));
	}

	static void Save()
	{
		if (!string.IsNullOrEmpty(stateFile))
			File.WriteAllText(stateFile, JsonConvert.SerializeObject(State, Formatting.Indented));
	}
}

public static class Program
{
	// Serves until the process is stopped (run.sh stops it when the host quits).
	public static int Main(string[] args)
	{
		string state = Environment.GetEnvironmentVariable(GameServer.StateFileSetting);
		GameServer.Start(GameServer.Port, string.IsNullOrEmpty(state) ? "gameserver-state.json" : state);
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}
}
