/*
 * The client platform, with IOS at 0 and ANDROID at 1.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum OS_TYPE
	{
		IOS,
		ANDROID,
	}
}
