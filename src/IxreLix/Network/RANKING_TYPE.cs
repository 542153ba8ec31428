/*
 * Ranking metrics, numbered 1 to 7.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum RANKING_TYPE
	{
		CLASS_POINT = 1,
		MEDAL_COUNT = 2,
		WIN_COUNT = 3,
		PLAY_POINT = 4,
		EQUIPMENT_TOTAL = 5,
		TEAM_EVENT = 6,
		BATTLE_EVENT = 7,
	}
}
