/// <summary>
/// The club a recorded shot was played with (ShotRecordInfo.ClubType), numbered as GolfClubEnum: W1 is the
/// driver, PT the putter.
/// </summary>
public enum ClubType
{
	W1 = 1,
	W2,
	W3,
	I2,
	I3,
	I4,
	I5,
	I6,
	I7,
	I8,
	I9,
	PW,
	SW,
	PT,
}
