/// <summary>
/// How well the shot gauge was stopped: Nice inside the nice-shot range, Normal inside the gauge, Miss
/// when the impact pointer ran out.
/// </summary>
public enum ShotImpactType
{
	Normal,
	Nice,
	Miss,
}
