/// <summary>
/// The lie under the ball.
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
}
