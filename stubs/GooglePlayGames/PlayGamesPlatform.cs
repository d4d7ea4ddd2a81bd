// Stands in for the Google Play Games plugin's social platform: the player signs in as a local player, scores are kept in memory, UI calls print.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;
		readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
		readonly List<PlayGamesScore> scores = new List<PlayGamesScore>();

		public static bool DebugLogEnabled
		{
			get { return OurUtils.Logger.DebugLogEnabled; }
			set { OurUtils.Logger.DebugLogEnabled = value; }
		}

		public static PlayGamesPlatform Instance
		{
			get { if (instance == null) instance = new PlayGamesPlatform(); return instance; }
		}

		public static PlayGamesPlatform Activate()
		{
			Debug.Log("[playgames] Activate");
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return user; } }

		// A leaderboard keeps each player's best score.
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			// Nothing reaches the Play Games service: the best score per board and player is kept
			// in memory only, and the callback always gets true.
			Debug.Log("[playgames] ReportScore " + score + " to " + board);
			PlayGamesScore kept = scores.Find(s => s.leaderboardID == board && s.userID == user.id);
			if (kept == null)
				scores.Add(new PlayGamesScore { leaderboardID = board, userID = user.id, value = score });
			else if (score > kept.value)
				kept.value = score;
			if (callback != null) callback(true);
		}

		public void LoadScores(string board, Action<IScore[]> callback)
		{
			if (callback != null) callback(Ranked(board).ToArray());
		}

		public void LoadScores(string board, LeaderboardStart start, int rowCount, LeaderboardCollection collection, LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
		{
			Debug.Log("[playgames] LoadScores " + board + " top " + rowCount);
			List<PlayGamesScore> ranked = Ranked(board);
			LeaderboardScoreData data = new LeaderboardScoreData();
			data.Valid = true;
			data.Scores = ranked.GetRange(0, Math.Min(rowCount, ranked.Count)).ToArray();
			data.PlayerScore = ranked.Find(s => s.userID == user.id) ?? new PlayGamesScore { leaderboardID = board, userID = user.id };
			callback(data);
		}

		public void LoadUsers(string[] userIds, Action<IUserProfile[]> callback)
		{
			// Only the local player's own id yields a profile; the real plugin looks up every id
			// from the service.
			Debug.Log("[playgames] LoadUsers " + string.Join(",", userIds));
			List<IUserProfile> found = new List<IUserProfile>();
			foreach (string id in userIds)
				if (id == user.id)
					found.Add(user);
			callback(found.ToArray());
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("[playgames] ReportProgress " + achievementID + " " + progress);
			if (callback != null) callback(true);
		}

		public void ShowLeaderboardUI(string board)
		{
			// Only logs; no leaderboard screen opens, unlike the real plugin.
			Debug.Log("[playgames] ShowLeaderboardUI " + board);
		}

		List<PlayGamesScore> Ranked(string board)
		{
			List<PlayGamesScore> ranked = scores.FindAll(s => s.leaderboardID == board);
			ranked.Sort((a, b) => b.value.CompareTo(a.value));
			for (int i = 0; i < ranked.Count; i++)
				ranked[i].rank = i + 1;
			return ranked;
		}
	}

	// The one player of this device (the setting GAME_PLAYER names it); signing in always succeeds.
	public class PlayGamesLocalUser : ILocalUser
	{
		public string id { get { return SystemInfo.Player ?? "local"; } }
		public string userName { get { return "Player"; } }
		public bool authenticated { get; set; }
		public bool underage { get { return false; } }

		public void Authenticate(Action<bool> callback)
		{
			Debug.Log("[playgames] Authenticate: signed in as local player");
			authenticated = true;
			if (callback != null) callback(true);
		}
	}

	public class PlayGamesScore : IScore
	{
		public string leaderboardID { get; set; }
		public long value { get; set; }
		public string userID { get; set; }
		public int rank { get; set; }
	}
}
