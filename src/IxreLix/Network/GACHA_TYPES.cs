/*
 * Gacha kinds: RANDOM is 1 and BOX is 2.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum GACHA_TYPES
	{
		RANDOM = 1,
		BOX = 2
	}
}
