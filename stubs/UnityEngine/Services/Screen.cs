// Stand-in for UnityEngine.Screen, QualitySettings and the display enums: a fixed 1280x720 screen at 320 dpi.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static float dpi { get { return 320f; } }
	}

	public static class QualitySettings
	{
		public static float shadowDistance = 150f;
	}

	public enum RuntimePlatform
	{
		WindowsEditor = 7,
		Android = 11
	}

	public enum ScaleMode
	{
		StretchToFill,
		ScaleAndCrop,
		ScaleToFit
	}

	public enum TextAnchor
	{
		UpperLeft, UpperCenter, UpperRight,
		MiddleLeft, MiddleCenter, MiddleRight,
		LowerLeft, LowerCenter, LowerRight
	}
}
