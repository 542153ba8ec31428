/*
 * Kind of code entered: SERIAL_CODE is 0 and PASSCODE is 1.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum SERIAL_CODE_TYPE
	{
		SERIAL_CODE = 0,
		PASSCODE    = 1,
	}
}
