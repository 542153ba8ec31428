/// <summary>
/// The result effects the GolfCourseResultEffect shows after a battle.
/// </summary>
public enum GolfCourseResultID
{
	Win,
	Lose,
	Draw,
}
