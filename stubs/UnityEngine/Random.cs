// Stand-in for the Unity engine: UnityEngine.Random, backed by a System.Random that InitState reseeds.
namespace UnityEngine
{
	public static class Random
	{
		private static System.Random generator = new System.Random();

		public static void InitState(int seed)
		{
			generator = new System.Random(seed);
		}

		// Min inclusive, max exclusive; an empty range gives min.
		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		// Between 0 and 1, both inclusive.
		public static float value
		{
			get { return (float)(generator.Next(0, int.MaxValue) / (double)(int.MaxValue - 1)); }
		}

		public static Vector3 onUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					float sq = v.sqrMagnitude;
					if (sq > 1E-06f && sq <= 1f) return v / Mathf.Sqrt(sq);
				}
			}
		}
	}
}
