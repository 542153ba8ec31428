/*
 * TEP conversion basis, numbered 1 to 3.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum TEP_CONVERT_TYPE
	{
		PP = 1,
		PLAYER = 2,
		PLAY = 3,
	}
}
