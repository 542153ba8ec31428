using UnityEngine;

/// <summary>
/// How far one club carries one kind of ball at full power, and at what angle it launches. One asset for
/// each club and ball kind, at "ClubInfo/" + ShotDistanceInfoAsset.ShotDistanceClubInfoName(club, ball).
/// </summary>
public class ShotDistanceClubInfo : ScriptableObject
{
	public GolfClubEnum clubEnum;

	public BallKind ballKind;

	/// <summary>Carry at full power (for the putter, the roll on the green), in course units.</summary>
	public float distance;

	/// <summary>Launch angle above the ground, in degrees (0 for the putter).</summary>
	public float launchAngle;

	/// <summary>Backspin given at the impact, in radians a second.</summary>
	public float backSpin;
}
