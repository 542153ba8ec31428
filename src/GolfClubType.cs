/// <summary>
/// The kind of a club, which picks the avatar's club model and swing: woods, long irons (2-5), short irons
/// (6-9), wedges and the putter.
/// </summary>
public enum GolfClubType
{
	Wood,
	LongIron,
	ShortIron,
	Wedge,
	Putter,
}
