/*
 * Where a gacha result is stored: the closet (1) or the present box (2).
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum GACHA_LOG_SAVED_TO
	{
		CLOSET = 1,
		PRESENTBOX = 2,
	}
}
