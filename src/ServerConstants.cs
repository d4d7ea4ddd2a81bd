using System;
using System.Text.RegularExpressions;

namespace ServerConstants
{
	/// <summary>
	/// Result of a server call. Failure stands for no answer, an unreadable answer or a refusal
	/// that has no code of its own; callers treat it, like every code they don't name, as an error.
	/// </summary>
	public enum ResponceStatusCodes
	{
		Success,
		ForceUpdateBuild,
		UserDoesNotExist,
		DuplicateEmail,
		DuplicateValues_EMAIL_IMEI_NAME,
		NotEnoughEnergy,
		StoreNotEnoughCash,
		StoreNotEnoughGold,
		Failure
	}

	public class ServerConstants
	{
		/// <summary>
		/// "host:port" of the game server, from the GAME_SERVER environment variable.
		/// </summary>
		public const string ServerAddressSetting = "GAME_SERVER";
		public const string DefaultServerAddress = "127.0.0.1:8931";

		public static string ServerURL
		{
			get
			{
				string address = Environment.GetEnvironmentVariable(ServerAddressSetting);
				return "http://" + (string.IsNullOrEmpty(address) ? DefaultServerAddress : address) + "/";
			}
		}

		/// <summary>
		/// 3 to 16 letters, digits, spaces or underscores, starting with a letter or digit.
		/// </summary>
		public static bool ValidateGangName(string gangName)
		{
			return gangName != null && Regex.IsMatch(gangName, "^[A-Za-z0-9][A-Za-z0-9 _]{2,15}$");
		}
	}
}
