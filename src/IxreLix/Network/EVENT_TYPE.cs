/*
 * Kinds of event, numbered 1 to 3, so 0 matches none of them.
 */
namespace IxreLix.Network
{
	public enum EVENT_TYPE
	{
		TEAM_EVENT = 1,
		DRICON = 2,
		BATTLE_EVENT = 3,
	}
}
