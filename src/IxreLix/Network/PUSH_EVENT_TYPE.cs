/*
 * Push notification kinds: EVENT_NOTIFICATION is 1 and INFO_NOTIFICATION is 2.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum PUSH_EVENT_TYPE
	{
		EVENT_NOTIFICATION = 1,
		INFO_NOTIFICATION = 2,
	}
}
