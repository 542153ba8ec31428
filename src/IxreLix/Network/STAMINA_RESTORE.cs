/*
 * Stamina restore constants: INTERVAL is 120 and VALUE is 1.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum STAMINA_RESTORE {
	  INTERVAL = 120,
	  VALUE = 1
	};
}
