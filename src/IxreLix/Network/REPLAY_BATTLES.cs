/*
 * Holds one constant: a maximum rating of 2000.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum REPLAY_BATTLES
	{
		MAX_RATING = 2000,
	}
}
