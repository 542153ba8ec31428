/*
 * Three sellable item codes, plus ITEM_CODE_MAX, which holds their count of 3.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum SELL_ITEM {

	   ITEM_CODE1   = 7204500,
	   ITEM_CODE2   = 7204501,
	   ITEM_CODE3   = 7204502,
	   ITEM_CODE_MAX       = 0x3 // 実アイテム数
	   
	};
}
