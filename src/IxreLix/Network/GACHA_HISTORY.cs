/*
 * Two gacha history limits: 11 records and 10 pages.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum GACHA_HISTORY
	{
		MAX_RECORD_COUNT = 11,
		MAX_PAGE = 10,
	}
}
