/// <summary>
/// How well the shot gauge was stopped.
/// </summary>
public enum ShotImpactType
{
	Normal,
	Nice,
}
