/*
 * Guild transfer limits: 4 to 9 members, a level range of 5 and a query limit of 20.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum TRANSFERABLE_GUILDS {
	  MIN_MEMBER_COUNT = 4,
	  MAX_MEMBER_COUNT = 9,
	  LEVEL_RANGE = 5,
	  ONE_QUERY_LIMIT = 20,
	};
}
