/*
 * Kinds of present payload, numbered 1 to 11 with no gaps.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum PRESENT_TYPE
	{
	  EQUIPMENT = 1,
	  CONSUMABLE = 2,
	  GOLD = 3,
	  CP =  4,
	  GACHA_POINT = 5,
	  GACHA_TICKET = 6,
	  BOX_GACHA_TICKET = 7,
	  EP = 8,
	  RARE_EP = 9,
	  NIGHTMARE_KEY = 10,
	  STAMP = 11,
	};
}
