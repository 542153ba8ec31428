/// <summary>
/// The lie a recorded shot was played from (ShotRecordInfo.LieType). The values follow GroundType, so a
/// record's GroundType is stored as its number; out of bounds is the white stake (WHITE_OB), BLUE_OB the
/// blue one.
/// </summary>
public enum GroundLieType
{
	NONE,
	TEE,
	FAIRWAY,
	ROUGH,
	BUNKER,
	GREEN,
	COLLAR,
	CUP,
	WATER_HAZARD,
	WHITE_OB,
	BLUE_OB,
}
