/// <summary>
/// What the replay battle matching scene matches for; the number is the GameMode it sets (1 replay
/// battle, 2 trial stage).
/// </summary>
public enum ReplayBattleType
{
	ReplayBattle = 1,
	Trial = 2,
}
