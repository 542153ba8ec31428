using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Eagle
{
	/// <summary>
	/// Small helpers and extension methods used across the game.
	/// </summary>
	public static partial class Extensions
	{
		private const double YardsPerMeter = 1.0 / 0.9144;

		public static double MeterToYard(float meter)
		{
			return meter * YardsPerMeter;
		}

		/// <summary>
		/// Makes parent the transform's parent and puts it at the parent's origin, unrotated and
		/// unscaled.
		/// </summary>
		public static void SetParentInitialize(this Transform transform, Transform parent)
		{
			transform.parent = parent;
			transform.localPosition = Vector3.zero;
			transform.localRotation = Quaternion.identity;
			transform.localScale = Vector3.one;
		}

		/// <summary>
		/// A screen position as -1..1 on each axis, (0, 0) at the screen's centre.
		/// </summary>
		public static Vector2 ScreenNormalize(this Vector2 screenPosition)
		{
			return new Vector2(screenPosition.x / Screen.width * 2f - 1f, screenPosition.y / Screen.height * 2f - 1f);
		}

		/// <summary>
		/// Whether both components are equal within Mathf.Approximately.
		/// </summary>
		public static bool Approximately(this Vector2 a, Vector2 b)
		{
			return Mathf.Approximately(a.x, b.x) && Mathf.Approximately(a.y, b.y);
		}

		/// <summary>
		/// An element picked at random with random, or the default when there is none.
		/// </summary>
		public static T RandomElementAtOrDefault<T>(this IEnumerable<T> source, System.Random random)
		{
			List<T> list = source.ToList();
			if (list.Count == 0)
			{
				return default(T);
			}
			return list[random.Next(list.Count)];
		}

		/// <summary>
		/// Empties every slot of the list, keeping its length.
		/// </summary>
		public static void FillNull<T>(this List<T> list) where T : class
		{
			for (int i = 0; i < list.Count; i++)
			{
				list[i] = null;
			}
		}
	}
}
