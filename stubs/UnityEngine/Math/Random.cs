// Stand-in for UnityEngine.Random: a seedable source of random numbers.
namespace UnityEngine
{
	public static class Random
	{
		static int s_Seed = System.Environment.TickCount;
		static System.Random s_Rng = new System.Random(s_Seed);

		public static int seed { get { return s_Seed; } set { InitState(value); } }
		/// <summary>
		/// A seed gives System.Random's sequence here, so the numbers differ from the ones Unity's
		/// generator produces for the same seed.
		/// </summary>
		public static void InitState(int newSeed) { s_Seed = newSeed; s_Rng = new System.Random(newSeed); }

		// Integer range: max is exclusive (min is returned when the range is empty).
		public static int Range(int min, int max)
		{
			if (max > min) return s_Rng.Next(min, max);
			if (max < min) return max + 1 + s_Rng.Next(min - max);
			return min;
		}

		// Float range: both ends inclusive.
		public static float Range(float min, float max) { return min + (max - min) * value; }

		public static float value { get { return (float)(s_Rng.Next(0, 16777217) / 16777216.0); } }

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do { v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); } while (v.sqrMagnitude > 1f);
				return v;
			}
		}

		public static Vector2 insideUnitCircle
		{
			get
			{
				Vector2 v;
				do { v = new Vector2(Range(-1f, 1f), Range(-1f, 1f)); } while (v.sqrMagnitude > 1f);
				return v;
			}
		}

		public static Vector3 onUnitSphere
		{
			get
			{
				Vector3 v;
				do { v = insideUnitSphere; } while (v.sqrMagnitude < 1E-06f);
				return v.normalized;
			}
		}

		public static Quaternion rotation { get { return Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)); } }
	}
}
