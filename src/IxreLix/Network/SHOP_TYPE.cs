/*
 * Shop kind: ITEM is 1 and AVATAR is 2.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum SHOP_TYPE {
		ITEM = 1,
		AVATAR = 2
	};
}
