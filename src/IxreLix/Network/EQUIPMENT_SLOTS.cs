/*
 * Slot-count constants: SLOT_COUNT is 10 and ACCESSORY_SLOTS is 3.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum EQUIPMENT_SLOTS
	{
		  SLOT_COUNT = 10,
		  ACCESSORY_SLOTS = 3,
	};
}
