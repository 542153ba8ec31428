/*
 * Tournament point sources: NONE at 0, then six sources numbered 1 to 6.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum TOURNAMENT_POINT_TYPE
	{
		NONE = 0,
		PLAYPOINT = 1,
		PAR_COUNT = 2,
		BIRDIE_COUNT = 3,
		EAGLE_COUNT = 4,
		BATTLE_COUNT = 5,
		BATTLE_WIN_COUNT = 6,
	}
}
