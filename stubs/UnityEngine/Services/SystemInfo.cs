// Stand-in for UnityEngine.SystemInfo: the device id is the setting GAME_PLAYER, else this machine's name.
namespace UnityEngine
{
	public static class SystemInfo
	{
		// The setting that names the player of this device: its device id and its signed-in (Play Games) id.
		internal const string PlayerSetting = "GAME_PLAYER";

		internal static string Player
		{
			get
			{
				string player = System.Environment.GetEnvironmentVariable(PlayerSetting);
				return string.IsNullOrEmpty(player) ? null : player;
			}
		}

		public static string deviceUniqueIdentifier { get { return Player ?? System.Environment.MachineName; } }
	}
}
