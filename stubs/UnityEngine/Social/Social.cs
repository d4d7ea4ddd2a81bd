// Stand-in for UnityEngine.Social and its default local platform: a local player that signs in at once, and the scores it reported.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	/// <summary>
	/// Unity's Social also has LoadScores, LoadUsers and the UI calls; this one passes on only
	/// localUser and the two reports.
	/// </summary>
	public static class Social
	{
		static ISocialPlatform active;

		public static ISocialPlatform Active
		{
			get { if (active == null) active = new LocalSocialPlatform(); return active; }
			set { active = value; }
		}

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	internal class UserProfile : IUserProfile
	{
		public string id { get; set; }
		public string userName { get; set; }
	}

	internal class LocalUser : UserProfile, ILocalUser
	{
		public bool authenticated { get; set; }
		public bool underage { get; set; }

		public void Authenticate(Action<bool> callback)
		{
			Console.WriteLine("[social] Authenticate: signed in as local player");
			id = SystemInfo.Player ?? "local";
			userName = "Player";
			authenticated = true;
			if (callback != null) callback(true);
		}
	}

	internal class Score : IScore
	{
		public string leaderboardID { get; set; }
		public long value { get; set; }
		public string userID { get; set; }
		public int rank { get; set; }
	}

	/// <summary>The platform used until another is activated: the scores live in memory, ranked by value.</summary>
	internal class LocalSocialPlatform : ISocialPlatform
	{
		readonly LocalUser user = new LocalUser();
		readonly List<Score> scores = new List<Score>();

		public ILocalUser localUser { get { return user; } }

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine("[social] ReportProgress " + achievementID + " " + progress);
			if (callback != null) callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine("[social] ReportScore " + score + " to " + board + " by " + user.id);
			scores.Add(new Score { leaderboardID = board, value = score, userID = user.id });
			if (callback != null) callback(true);
		}

		public void LoadScores(string leaderboardID, Action<IScore[]> callback)
		{
			List<Score> board = scores.FindAll(s => s.leaderboardID == leaderboardID);
			board.Sort((a, b) => b.value.CompareTo(a.value));
			for (int i = 0; i < board.Count; i++) board[i].rank = i + 1;
			if (callback != null) callback(board.ToArray());
		}
	}
}
