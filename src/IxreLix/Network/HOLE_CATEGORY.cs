/*
 * Hole difficulty: NORMAL is 0 and HARD is 1.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum HOLE_CATEGORY
	{
		NORMAL = 0,
		HARD = 1,
	}
}
