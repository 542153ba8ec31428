/*
 * Team-event reward target: INDIVIDUAL_PP is 1 and TEAM_TEP is 2.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum TEAM_EVENT_REWARD_TARGET_TYPE
	{
		INDIVIDUAL_PP = 1,
		TEAM_TEP = 2,
	}
}
