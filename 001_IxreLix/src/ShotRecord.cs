using System.Collections.Generic;

/// <summary>
/// 打撃記録: one shot of a hole.
/// </summary>
public class ShotRecord
{
	/// <summary>Whether the player hit it (penalty records are not shots).</summary>
	public bool IsPlayerShot { get; set; }

	/// <summary>Where the ball came to rest.</summary>
	public GroundType GroundType { get; set; }

	/// <summary>Distance flown, in yards.</summary>
	public float ShotDistance { get; set; }

	public ShotImpactType ShotImpactType { get; set; }

	/// <summary>Play points earned with this shot.</summary>
	public List<PlayPoint> PlayPointList { get; private set; }

	public ShotRecord()
	{
		PlayPointList = new List<PlayPoint>();
	}
}
