/// <summary>
/// The kind of a shot curve (SHOT_CURVE_DATA.shotType): ShotCurveTable's shot_type column holds the
/// value as an int, and shot records carry it the same way (ShotRecordInfo.CurveType).
/// </summary>
public enum ShotCurveTypeEnum
{
	Straight = 0,
	Slice = 1,
	Hook = 2,
	Low = 3,
	High = 4,
}
