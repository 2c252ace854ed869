// Stand-in for part of the Unity engine: the seedable Random number source.
namespace UnityEngine
{
	public static class Random
	{
		const int Steps = 1 << 24;

		// Starts from a fixed seed so that runs repeat; set seed or call InitState to change it.
		static int s_Seed = 0;
		static System.Random s_Rng = new System.Random(0);

		public static int seed
		{
			get { return s_Seed; }
			set { InitState(value); }
		}

		public static void InitState(int seed)
		{
			s_Seed = seed;
			s_Rng = new System.Random(seed);
		}

		/// A number in [0, 1], both ends included.
		public static float value
		{
			get { return s_Rng.Next(Steps + 1) / (float)Steps; }
		}

		/// A number in [min, max], both ends included.
		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		/// An integer from min up to but not including max (min when they are equal).
		public static int Range(int min, int max)
		{
			if (max > min)
				return (int)(min + s_Rng.NextInt64((long)max - min));
			if (max < min)
				return (int)(min - s_Rng.NextInt64((long)min - max));
			return min;
		}
	}
}
