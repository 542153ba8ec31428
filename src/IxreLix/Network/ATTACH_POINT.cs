/*
 * Slots an item can attach to, numbered from NONE at 0 to FACE at 9.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum ATTACH_POINT
	{
		NONE,
		HEAD,
		UPPER_BODY,
		LOWER_BODY,
		HANDS,
		FEET,
		CLUB,
		ACCESSORY,
		HAIR,
		FACE,
	};
}
