/*
 * Item effect kinds; STORAGE_EXTENSION jumps from 2 to 10.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum RESULT_TYPE
	{
		NO_EFFECT = 0,
		RESTORE_STAMINA = 1,
		RESTORE_STAMINA_PERCENT = 2,
		STORAGE_EXTENSION = 10,
	}
}
