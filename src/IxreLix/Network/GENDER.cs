/*
 * Gender values: NONE is 0, MALE is 1 and FEMALE is 2.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum GENDER
	{
		NONE,
		MALE,
		FEMALE,
	}
}
