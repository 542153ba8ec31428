/*
 * Callback that is passed a turn-based match and a shouldAutoLaunch flag.
 */
namespace GooglePlayGames.BasicApi.Multiplayer
{
	public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
