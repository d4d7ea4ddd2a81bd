/*
 * Reports achievements and leaderboard scores through Unity's Social API. Each call is skipped
 * when the local user is not authenticated, and nothing is kept to send later. The three submit
 * methods differ only in the leaderboard id they pass to SubmitScore. Results are only logged.
 */
using UnityEngine;

/// <summary>
/// Google Play achievements and leaderboard scores, sent only while the player is signed in.
/// </summary>
public static class PlayServicesManager
{
	public const string LEADERBOARD_XP = "YOUR_XP_LEADERBOARD_ID";
	public const string LEADERBOARD_KILLS = "YOUR_KILLS_LEADERBOARD_ID";
	public const string LEADERBOARD_HUNTS = "YOUR_HUNTS_LEADERBOARD_ID";

	public static void UnlockAchievement(string achievementId)
	{
		if (Social.localUser.authenticated)
		{
			// A progress of 100.0 marks the achievement as fully complete.
			Social.ReportProgress(achievementId, 100.0, (bool success) => {
				Debug.Log("Achievement " + achievementId + (success ? " unlocked" : " failed"));
			});
		}
	}

	public static void SubmitScoreXP(int xp)
	{
		SubmitScore(xp, LEADERBOARD_XP);
	}

	public static void SubmitScoreKILLS(int kills)
	{
		SubmitScore(kills, LEADERBOARD_KILLS);
	}

	public static void SubmitScoreHUNTS(int hunts)
	{
		SubmitScore(hunts, LEADERBOARD_HUNTS);
	}

	/// <summary>
	/// Int scores widen to the long that ReportScore takes.
	/// </summary>
	static void SubmitScore(long score, string leaderboardId)
	{
		if (Social.localUser.authenticated)
		{
			Social.ReportScore(score, leaderboardId, (bool success) => {
				Debug.Log("Score " + score + " to " + leaderboardId + (success ? " sent" : " failed"));
			});
		}
	}
}
