// Stands in for the Google Play Games plugin's basic API types (configuration, leaderboard query and answer) and its logger switch.
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public static readonly PlayGamesClientConfiguration DefaultConfiguration = new PlayGamesClientConfiguration();
	}

	public class LeaderboardScoreData
	{
		public bool Valid;
		public IScore[] Scores;
		public IScore PlayerScore;
	}

	public enum LeaderboardStart { TopScores }

	public enum LeaderboardCollection { Public }

	public enum LeaderboardTimeSpan { AllTime }
}

namespace GooglePlayGames.OurUtils
{
	public static class Logger
	{
		public static bool DebugLogEnabled;
	}
}
