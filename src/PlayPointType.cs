/// <summary>
/// Why play points were earned: a skill, or MP recovered after a nice shot or at the cup.
/// </summary>
public enum PlayPointType
{
	Skill,
	NiceShot,
	CupIn,
}
