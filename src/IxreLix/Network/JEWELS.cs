/*
 * Holds one constant: there are 12 jewel types.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum JEWELS {
		JEWEL_TYPE_COUNT = 12
	};
}
