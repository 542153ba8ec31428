/// <summary>
/// Names of the club distance assets (ShotDistanceClubInfo) in the ClubInfo bundle.
/// </summary>
public static class ShotDistanceInfoAsset
{
	/// <summary>For example the driver with the normal ball gives "Wood1_Normal".</summary>
	public static string ShotDistanceClubInfoName(GolfClubEnum club, BallKind ball)
	{
		return club.ToString() + "_" + ball.ToString();
	}
}
