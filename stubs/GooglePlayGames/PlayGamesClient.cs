// Stands in for the Google Play Games plugin's client (PlayGamesClientFactory, IPlayGamesClient): it answers for the local player.
using UnityEngine;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
	public interface IPlayGamesClient
	{
		string GetUserDisplayName();
		string GetUserId();
		void SignOut();
	}

	public static class PlayGamesClientFactory
	{
		public static IPlayGamesClient GetPlatformPlayGamesClient(PlayGamesClientConfiguration configuration)
		{
			return new LocalPlayGamesClient();
		}
	}

	class LocalPlayGamesClient : IPlayGamesClient
	{
		PlayGamesLocalUser User { get { return (PlayGamesLocalUser)PlayGamesPlatform.Instance.localUser; } }

		public string GetUserDisplayName()
		{
			return User.userName;
		}

		public string GetUserId()
		{
			return User.id;
		}

		public void SignOut()
		{
			Debug.Log("[playgames] SignOut");
			User.authenticated = false;
		}
	}
}
