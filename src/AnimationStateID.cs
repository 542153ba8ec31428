/// <summary>
/// The avatar's result motions after a battle.
/// </summary>
public enum AnimationStateID
{
	Win,
	Lose,
	Draw,
}
