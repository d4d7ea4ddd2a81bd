/*
 * Checks the leaderboards through the running game: each test starts a LocalServer, registers a
 * gang against it, and seeds GameServer.State with gangs, scores and news. It then drives clicks
 * and frames through MenuRun and reads back the standings, popups, coins and server records.
 * Gangs, scores and news sit in static server state that the tests change directly, so the
 * assembly runs its tests one at a time. Each score's time decides which daily, weekly or monthly
 * period it counts in, so yesterday and the period starts shape the expected numbers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ServerConstants;
using UnityEngine;
using Xunit;

// The Google Play leaderboard and the server's tournament boards and reward news through the host, and the ranking and reward rules.
public class LeaderboardTests : IDisposable
{
	/// <summary>
	/// An empty component, passed as the caller of ServerCallHandler when no menu scene is loaded
	/// to supply one.
	/// </summary>
	class Caller : MonoBehaviour { }

	/// <summary>
	/// xUnit builds a new instance for each test, so every test gets its own server and prefs file,
	/// and Dispose removes both.
	/// </summary>
	readonly LocalServer server = new LocalServer();
	readonly string prefs = Path.GetTempFileName();

	public void Dispose()
	{
		server.Dispose();
		File.Delete(prefs);
	}

	static Gang AddGang(string name)
	{
		// The post-increment hands each added gang the next free id, and setting imei to the name
		// gives each one its own device id. The 20 gold and 500 cash match what a newly registered
		// gang holds in the menu tests.
		Gang gang = new Gang { GangId = GameServer.State.nextGangId++, name = name, imei = name, gold = 20, CashInHand = 500 };
		GameServer.State.gangs.Add(gang);
		return gang;
	}

	static void Score(Gang gang, DateTime time, int points)
	{
		// The entry goes straight into server state; its time alone decides the tournament period
		// it falls in.
		GameServer.State.scores.Add(new ScoreEntry { GangId = gang.GangId, time = time, points = points });
	}

	// The bar (1 top 1% .. 5 the rest) that shows the player's gang, and its points.
	static string Standing()
	{
		// The bars are checked from 1 to 5 and the first whose Self row is active wins, giving for
		// example "5:500" for bar 5 showing 500 points; if no bar shows the gang, the result is
		// "none".
		for (int i = 1; i <= 5; i++)
		{
			Transform self = GameObject.Find("Bar" + i).transform.Find("Self");
			if (self.gameObject.activeSelf)
				return i + ":" + self.Find("KillVal").GetComponent<TextMesh>().text;
		}
		return "none";
	}

	/// <summary>
	/// The Other row of bar 1 holds the points of the leading other gang, e.g. "800" when the
	/// sharks lead with 800.
	/// </summary>
	static string TopOnePercent() { return GameObject.Find("Bar1").transform.Find("Other/KillVal").GetComponent<TextMesh>().text; }

	[Fact]
	public void GooglePlayRowsShowTheReportedScore()
	{
		MenuRun.ToMenu(prefs);
		// The score is reported before the leaderboard opens, so the Google rows have something to
		// list.
		SingeltonBase<LeaderBoardManager>.Instance.OnAddScoreToLeaderBorad(1234);
		MenuRun.Do("click LeaderboardButton", "frames 60", "click GoogleRanksButton", "frames 60");
		// After 60 frames the list is still loading; the 100 frames that follow let the rows fill
		// in.
		Assert.Equal("Loading.", MenuRun.Text("GoogleLoading"));
		MenuRun.Do("frames 100");
		// Row 1 joins its Rank, Name and Score texts, giving "1.", the local user's name "Player"
		// and the reported 1234.
		Assert.Equal("1. Player 1234", string.Join(" ", new[] { "Rank", "Name", "Score" }.Select(n => GameObject.Find("GoogleRow1").transform.Find(n).GetComponent<UnityEngine.UI.Text>().text)));
		Assert.Contains("ShowLeaderboardUI YOUR_LEADERBOARD_ID", MenuRun.Do("click GooglePlayButton"));
	}

	[Fact]
	public void TournamentRanksBothGangsPerPeriodPaysNewsOnceAndRetriesAfterAnError()
	{
		// The other gang registers from this machine as another player (the setting GAME_PLAYER)
		string other = Path.GetTempFileName();
		// The second registration needs its own device id, so GAME_PLAYER is set for it alone and
		// cleared in finally. This keeps the later boot of the wolves, and other tests, on the
		// machine's name.
		Environment.SetEnvironmentVariable("GAME_PLAYER", "sharks-player");
		try { MenuRun.ToMenu(other, null, "Sharks"); }
		finally
		{
			Environment.SetEnvironmentVariable("GAME_PLAYER", null);
			File.Delete(other);
		}
		MenuRun.ToMenu(prefs);
		DateTime now = DateTime.UtcNow;
		// Gangs are listed in registration order, so the sharks, registered first, are index 0.
		Gang sharks = GameServer.State.gangs[0];
		Gang wolves = GameServer.State.gangs[1];
		Score(sharks, now, 800);
		// Noon of yesterday lies in the ended day, so these 1000 points earn the wolves the daily
		// reward. They also count toward the week and month whenever yesterday falls inside those
		// periods.
		Score(wolves, now.Date.AddDays(-1).AddHours(12), 1000);
		bool sent = false;
		// The mission sync is sent and awaited before the board opens; the checks below expect the
		// wolves to stand at 500 for today.
		ServerCallHandler.SyncMissionComplete(UnityEngine.Object.FindObjectOfType<MainMenu>(), 80f, 100f, 3, 500, 0, 0, 0, 1, 1, (code, msg) => sent = true);
		LocalServer.Until(() => sent);
		// Gold is read before the board opens, because opening it pays the rewards that are
		// measured against this value.
		int gold = Constants.getPlayerCoins();

		string o = MenuRun.Do("click LeaderboardButton", "frames 60", "screen");
		Assert.True(MenuRun.Shown("Leaderboard"), o);
		Assert.Equal("2 PARTICIPANTS", MenuRun.Mesh("LeaderboardParticipants"));
		// The sharks' 800 takes the top 1% bar, so the wolves' 500 lands in bar 5.
		Assert.Equal("5:500", Standing());
		Assert.Equal("800", TopOnePercent());
		Assert.True(MenuRun.Shown("RewardPopup"));
		Assert.Equal("DAILY TOURNAMENT", MenuRun.Mesh("RewardTitle"));
		List<NewsEntry> news = GameServer.State.news.FindAll(n => n.gangid == wolves.GangId);
		// Each OK click dismisses one reward popup, so the test clicks once per news entry stored
		// for the wolves.
		for (int i = 0; i < news.Count; i++)
			MenuRun.Do("click RewardOKButton", "frames 60");
		Assert.False(MenuRun.Shown("RewardPopup"));
		Assert.Equal(gold + news.Sum(n => n.gold), Constants.getPlayerCoins());
		Assert.Equal(Constants.getPlayerCoins().ToString(), MenuRun.Text("PlayerCoins"));

		foreach (int type in new[] { 2, 3 })
		{
			// Today's 500 counts in every period, and yesterday's 1000 only when yesterday is on
			// or after the period start. On the first day of a week or month the total is 500,
			// which leaves the wolves in bar 5. Otherwise it is 1500, which beats the sharks' 800
			// and takes bar 1, formatted with N0 (e.g. "1,500" in en-US).
			int points = 500 + (now.Date.AddDays(-1) >= GameServer.PeriodStart(type, now) ? 1000 : 0);
			MenuRun.Do("click " + (type == 2 ? "Weekly" : "Monthly") + "Button", "frames 60");
			Assert.Equal(points > 800 ? "1:" + points.ToString("N0") : "5:500", Standing());
			Assert.True(GameObject.Find((type == 2 ? "Weekly" : "Monthly") + "Rewards") != null);
		}

		// With the server stopped, reloading the daily board must end on the error screen with a
		// non-empty message.
		GameServer.Stop();
		MenuRun.Do("click DailyButton");
		LocalServer.Until(() => MenuRun.Shown("ErrorScreen"));
		Assert.NotEqual("", MenuRun.Mesh("ErrorMessage"));
		server.Restart();
		MenuRun.Do("click ErrorRetryButton", "frames 60");
		Assert.False(MenuRun.Shown("ErrorScreen"));
		// After the retry the board is back, yet the popup stays closed and the coins are
		// unchanged, so the news is paid only once.
		Assert.Equal("5:500", Standing());
		Assert.False(MenuRun.Shown("RewardPopup"));
		Assert.Equal(gold + news.Sum(n => n.gold), Constants.getPlayerCoins());
		MenuRun.Do("click LeaderboardBackButton", "frames 60");
		Assert.False(MenuRun.Shown("Leaderboard"));
	}

	[Fact]
	public void Rule_TheEndedDayRewardsItsPlacesOnceAndTodayRanksTiesByAge()
	{
		// This runs without the menu: the gang registers directly, and the rules are read from the
		// values LoadLeaderboard returns.
		Engine.Reset();
		MonoBehaviour caller = new GameObject("caller").AddComponent<Caller>();
		bool done = false;
		ServerCallHandler.RegisterUser(caller, "", "Wolves", (code, msg) => done = true);
		LocalServer.Until(() => done);
		Gang wolves = GameServer.State.gangs[0], sharks = AddGang("Sharks");
		AddGang("Bears");
		// Today's midnight minus 12 hours is noon of yesterday in UTC, inside the ended day.
		DateTime yesterday = DateTime.UtcNow.Date.AddHours(-12);
		Score(wolves, yesterday, 100);
		Score(sharks, yesterday, 300);
		Score(wolves, DateTime.UtcNow, 200);
		Score(sharks, DateTime.UtcNow, 200);

		LeaderBoard board = null;
		List<LeaderBoardNewsBo> news = null;
		// Clearing board first makes Until wait for this call's reply, not for an earlier one.
		Action load = () => {
			board = null;
			ServerCallHandler.LoadLeaderboard(caller, 1, (code, msg, b, n) => { board = b; news = n; });
			LocalServer.Until(() => board != null);
		};
		int cash = ServerPreference.GetCash();
		load();
		LeaderBoardNewsBo daily = news.Single(n => n.newsTitle == "DAILY TOURNAMENT");
		// In the ended day the sharks' 300 beat the wolves' 100, so the wolves placed #2 and were
		// paid 100 cash.
		Assert.Equal(100, daily.cash);
		Assert.Contains("#2", daily.news);
		Assert.Equal(cash + (int)news.Sum(n => n.cash), ServerPreference.GetCash());
		// The sharks' own reward is stored for them and still marked unsent (sent == 0), so it
		// stays open for their next load.
		Assert.Contains(GameServer.State.news, n => n.gangid == sharks.GangId && n.newsTitle == "DAILY TOURNAMENT" && n.gold == 5 && n.sent == 0);
		// Only the two gangs that scored yesterday get daily news; the bears, with no points, get
		// none.
		Assert.Equal(2, GameServer.State.news.Count(n => n.newsTitle == "DAILY TOURNAMENT"));
		// Today the two gangs tie at 200, and the wolves, registered first, rank 1. The bears
		// still count among the 3 users, in last place.
		Assert.Equal(1, board.UserPosition);
		Assert.Equal(200, board.count);
		Assert.Equal(3, board.TotalUserCount);
		Assert.Equal(new[] { "Wolves", "Sharks", "Bears" }, board.ListGang.Select(g => g.name));

		cash = ServerPreference.GetCash();
		load();
		// A second load brings no news and no cash, so the ended day pays out once.
		Assert.Empty(news);
		Assert.Equal(cash, ServerPreference.GetCash());
	}

	[Fact]
	public void Rule_AGunRewardUnlocksTheGunHereAndOnTheServer()
	{
		MenuRun.ToMenu(prefs);
		Gang wolves = GameServer.State.gangs[0];
		// Injects a weekly reward whose itemid 4 names a gun, with 20 gold and 500 cash, for the
		// menu to pick up.
		GameServer.State.news.Add(new NewsEntry { id = 99, gangid = wolves.GangId, newsTitle = "WEEKLY TOURNAMENT", news = "Wolves placed #1.", gold = 20, cash = 500, itemid = 4, newscategory = 1 });
		MenuRun.Do("click LeaderboardButton", "frames 60");
		Assert.Equal("NEW GUN UNLOCKED", MenuRun.Mesh("Gun"));
		Assert.Equal("20", GameObject.Find("CashGoldGun").transform.Find("Gold").GetComponent<TextMesh>().text);
		// The gun is not yet marked unlocked on this device, while the server already lists weapon
		// 4 for the wolves. The 40 coins are the starting 20 plus the reward's 20.
		Assert.False(Constants.getIsGunUnLocked(4));
		Assert.Contains(4, wolves.weapons);
		Assert.Equal(40, Constants.getPlayerCoins());
		// the store shows the rewarded gun (server weapon 4, the store's fourth) owned, and it equips
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
		MenuRun.Do("click RewardOKButton", "frames 60", "click LeaderboardBackButton", "frames 60");
		MenuRun.Episode(1);
		MenuRun.Do("click StoreButton", "frames 60", "click Gun4", "frames 60", "click ButtonEquipGun");
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedGun"));
	}
}
