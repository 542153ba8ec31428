/*
 * Holds one constant, 99, named as the maximum points per category.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum EQUIPMENT_POINTS 
	{
		 MAX_PER_CATEGORY = 99,
    };
}
