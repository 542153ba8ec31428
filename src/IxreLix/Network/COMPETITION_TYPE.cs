/*
 * Whether a competition is team or individual, with TEAM at 0 and INDIVIDUAL at 1.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum COMPETITION_TYPE
	{
		TEAM,
		INDIVIDUAL
	}
}
