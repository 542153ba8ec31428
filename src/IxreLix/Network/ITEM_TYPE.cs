/*
 * Item categories, numbered 1 to 4.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum ITEM_TYPE
	{
		EQUIPMENT = 1,
		CONSUMABLE = 2,
		AVATAR_CUSTOMIZE = 3,
		CHAT_STAMP = 4,
	}
}
