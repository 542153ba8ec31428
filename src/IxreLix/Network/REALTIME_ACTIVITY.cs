/*
 * Realtime activity kinds, numbered from 0 in the order they are declared.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum REALTIME_ACTIVITY
	{
		JOIN_LOBBY,
		LEAVE_LOBBY,
		CREATE_ROOM,
		JOIN_ROOM,
		CHAT_LOG,
		LEAVE_ROOM,
		SWITCH_MASTER,
		START,
		HOLE_OUT,
		GIVEUP,
		DISSOLVE,
		FINISH,		
	}
}
