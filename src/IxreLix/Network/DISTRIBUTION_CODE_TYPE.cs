/*
 * The type of a distribution code, with NONE at 0.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum DISTRIBUTION_CODE_TYPE
	{
		NONE = 0,
		LOK_COLLABORATION = 1,
	}
}
