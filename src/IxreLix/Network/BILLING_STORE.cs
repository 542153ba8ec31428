/*
 * Identifies the purchase store; the values start at 1, so 0 matches no store.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum BILLING_STORE
	{
		APPLE = 1,
		GOOGLE = 2,
		MAGICBOX = 3,
	}
}
