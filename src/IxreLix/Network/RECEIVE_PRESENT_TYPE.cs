/*
 * Present filter: ALL is 1, so EQUIPMENT is 2 and NON_EQUIPMENT is 3.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum RECEIVE_PRESENT_TYPE
	{
		ALL = 1,
		EQUIPMENT,
		NON_EQUIPMENT,
	}
}
