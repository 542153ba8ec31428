/*
 * Six fixed starting item codes, three for each gender.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum INITIAL_ITEM
	{
	  MALE_ITEM_1 = 102002000,
	  MALE_ITEM_2 = 104002000,
	  MALE_ITEM_3 = 105002000,
	  FEMALE_ITEM_1 = 202002000, 
	  FEMALE_ITEM_2 = 204002000, 
	  FEMALE_ITEM_3 = 205002000, 
	};
}
