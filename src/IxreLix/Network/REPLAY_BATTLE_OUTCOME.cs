/*
 * Replay battle outcomes, numbered from NONE at 0 to START at 6.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum REPLAY_BATTLE_OUTCOME
	{
		NONE,
		WIN,
		DRAW,
		LOSE,
		GIVEUP,
		CREATE,
		START,
	}
}
