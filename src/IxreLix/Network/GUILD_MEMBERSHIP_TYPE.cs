/*
 * Guild roles: GENERAL is 0, SUBMASTER is 1 and MASTER is 2.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum GUILD_MEMBERSHIP_TYPE
	{
		GENERAL,
		SUBMASTER,
		MASTER,
	}
}
