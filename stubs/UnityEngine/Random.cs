// Stand-in for UnityEngine's Random (the engine is not part of this project).
using System;

namespace UnityEngine
{
	/// <summary>
	/// Deterministic: one generator with a fixed seed (0), so a run repeats exactly. The numbers are
	/// not the ones Unity's own generator would give.
	/// </summary>
	public sealed class Random
	{
		private static readonly object gate = new object();
		private static System.Random generator = new System.Random(0);

		private Random()
		{
		}

		/// <summary>Restarts the sequence from the given seed (used by the engine's test reset).</summary>
		internal static void Reset(int seed)
		{
			lock (gate)
			{
				generator = new System.Random(seed);
			}
		}

		/// <summary>Float in 0..1, both ends included.</summary>
		public static float value
		{
			get
			{
				lock (gate)
				{
					return generator.Next(0, 8388608) / 8388607f;
				}
			}
		}

		/// <summary>Float in min..max, both ends included.</summary>
		public static float Range(float min, float max)
		{
			float t = value;
			return min + (max - min) * t;
		}

		/// <summary>
		/// Integer from min up to but excluding max; min itself if the two are equal. With min above
		/// max, as in Unity, the result lies above max and at most min.
		/// </summary>
		public static int Range(int min, int max)
		{
			lock (gate)
			{
				if (min < max)
				{
					return (int)generator.NextInt64(min, max);
				}
				if (min > max)
				{
					return (int)(min - generator.NextInt64(0, (long)min - max));
				}
				return min;
			}
		}
	}
}
