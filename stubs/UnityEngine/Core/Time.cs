// Engine stand-in: game time, advanced by the engine loop one fixed step per frame.
namespace UnityEngine
{
	public static class Time
	{
		public const float Step = 0.02f;
		static float scale = 1f;

		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float fixedTime { get; internal set; }
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static float deltaTime { get { return Step * scale; } }
		public static float unscaledDeltaTime { get { return Step; } }
		/// <summary>
		/// Assigning this does nothing in this stub, and every step stays 0.02, unlike Unity, where
		/// setting it changes the fixed timestep.
		/// </summary>
		public static float fixedDeltaTime { get { return Step; } set { } }

		public static float timeScale
		{
			get { return scale; }
			set { scale = value < 0f ? 0f : value; }
		}

		internal static void Reset() { time = 0f; unscaledTime = 0f; fixedTime = 0f; scale = 1f; }
	}
}
