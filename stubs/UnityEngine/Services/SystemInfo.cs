// Stand-in for UnityEngine.SystemInfo: the device id is this machine's name.
namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier = System.Environment.MachineName;
	}
}
