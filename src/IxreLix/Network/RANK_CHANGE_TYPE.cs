/*
 * Rank change: NONE, PROMOTION or DEMOTION, numbered 0 to 2.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum RANK_CHANGE_TYPE
	{
		NONE = 0,
		PROMOTION = 1,
		DEMOTION = 2,
	}
}
