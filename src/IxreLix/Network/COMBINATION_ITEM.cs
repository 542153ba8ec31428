/*
 * Fixed item codes for combination items, followed by one entry that holds their count.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum COMBINATION_ITEM {

	   ITEM_CODE1  = 101002800,
	   ITEM_CODE2  = 102002800,
	   ITEM_CODE3  = 103002800,
	   ITEM_CODE4  = 104002800,
	   ITEM_CODE5  = 105002800,
	   ITEM_CODE6  = 201002800,
	   ITEM_CODE7  = 202002800,
	   ITEM_CODE8  = 203002800,
	   ITEM_CODE9  = 204002800,
	   ITEM_CODE10 = 205002800,
	   ITEM_CODE11 = 101002801,
	   ITEM_CODE12 = 102002801,
	   ITEM_CODE13 = 103002801,
	   ITEM_CODE14 = 104002801,
	   ITEM_CODE15 = 105002801,
	   ITEM_CODE16 = 201002801,
	   ITEM_CODE17 = 202002801,
	   ITEM_CODE18 = 203002801,
	   ITEM_CODE19 = 204002801,
	   ITEM_CODE20 = 205002801,
	   ITEM_CODE21 = 7002800,
	   ITEM_CODE22 = 7002801,
	   ITEM_CODE23 = 6003200,
	   ITEM_CODE24 = 6003201,
	   /// <summary>
	   /// 0x18 is 24, which matches ITEM_CODE1 through ITEM_CODE24; ITEM_CODE_MAX is a count, not
	   /// an item code, so it must change whenever a code is added or removed.
	   /// </summary>
	   ITEM_CODE_MAX       = 0x00000018 // 実アイテム数
	   
	};
}
