/*
 * Gacha cost kinds; BOX_TICKET comes after TICKET and so equals 4.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum GACHA_COST_TYPE
	{
		FREE = 1,
		CP = 2,
		TICKET = 3,
		BOX_TICKET,
	}
}
