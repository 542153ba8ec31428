/// <summary>
/// The kinds of asset bundles the game loads.
/// </summary>
public enum AssetKind
{
	MasterData,
	GolfCourses,
	AvatarParts,
	ClubInfo,
}
