/// <summary>
/// The fourteen clubs, longest first: the driver (Wood1) has the lowest number and the putter the
/// highest, so "ドライバー > クラブ" holds by comparing numbers (SkillInfo.IsBunkerClubShot) and a
/// club set sorted by this value runs from the driver down to the putter (ClubSet.Sort).
/// </summary>
public enum GolfClubEnum
{
	Wood1 = 1,
	Wood2,
	Wood3,
	Iron2,
	Iron3,
	Iron4,
	Iron5,
	Iron6,
	Iron7,
	Iron8,
	Iron9,
	PitchingWedge,
	SandWedge,
	Putter,
}
