/// <summary>
/// The lie under the ball. A course collider's ground type comes from its name (GolfCourse.GetColliderGroundType).
/// </summary>
public enum GroundType
{
	None,
	Tee,
	Fairway,
	Rough,
	Bunker,
	Green,
	Collar,
	Cup,
	WaterHazard,
	OutOfBound,
}

public static class GroundTypeHelper
{
	/// <summary>Lies that keep a shot on the course's good ground: tee, fairway, green, collar and cup.</summary>
	public static bool IsKeptGround(this GroundType groundType)
	{
		return groundType == GroundType.Tee || groundType == GroundType.Fairway || groundType == GroundType.Green
			|| groundType == GroundType.Collar || groundType == GroundType.Cup;
	}

	/// <summary>Lies that cost a penalty stroke: out of bounds and the water hazard.</summary>
	public static bool IsPenaltyGround(this GroundType groundType)
	{
		return IsOutObBoundGround(groundType) || groundType == GroundType.WaterHazard;
	}

	/// <summary>Firm ground on which the first bounces of a shot get an extra push (BallBehaviour.EffectBounceGround).</summary>
	public static bool IsBounceGround(GroundType groundType)
	{
		return groundType == GroundType.Tee || groundType == GroundType.Fairway;
	}

	public static bool IsBunkerGround(GroundType groundType)
	{
		return groundType == GroundType.Bunker;
	}

	public static bool IsOutObBoundGround(GroundType groundType)
	{
		return groundType == GroundType.OutOfBound;
	}

	/// <summary>Water and bunkers, where a landing makes no touch sound.</summary>
	public static bool IsWaterBunkerGround(GroundType groundType)
	{
		return IsBunkerGround(groundType) || groundType == GroundType.WaterHazard;
	}
}
