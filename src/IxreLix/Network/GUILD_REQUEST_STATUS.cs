/*
 * Stages of a guild request, numbered from CREATED at 0 to APPROVED at 5.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum GUILD_REQUEST_STATUS
	{
		CREATED,
		INVITED,
		APPLIED,
		CANCELLED,
		REJECTED,
		APPROVED,
	}
}
