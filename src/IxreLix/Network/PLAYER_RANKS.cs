/*
 * Two rank constants: 9999 for DEMOTION_ENABLE_RANK and a maximum of 1000 rank points.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum PLAYER_RANKS
	{
		  DEMOTION_ENABLE_RANK = 9999,
		  MAX_RANK_POINT = 1000,
	}
}
