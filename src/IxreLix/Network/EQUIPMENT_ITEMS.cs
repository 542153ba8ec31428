/*
 * Seven level-cap constants kept as enum members, rising from 14 to 50.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum EQUIPMENT_ITEMS 
	{
	  LEVEL_CAP_1 = 14,
	  LEVEL_CAP_2 = 18,
	  LEVEL_CAP_3 = 21,
	  LEVEL_CAP_4 = 35,
	  LEVEL_CAP_5 = 40,
	  LEVEL_CAP_6 = 45,
	  LEVEL_CAP_7 = 50
    };
}
