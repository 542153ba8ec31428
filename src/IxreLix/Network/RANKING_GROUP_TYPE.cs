/*
 * Ranking scope: individual, team, or within a team, numbered 1 to 3.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum RANKING_GROUP_TYPE
	{
		INDIVIDUAL = 1,
		TEAM = 2,
		WITHIN_TEAM = 3,
	}
}
