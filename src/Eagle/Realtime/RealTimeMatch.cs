/*
 * Byte-valued keys and states for a realtime match room: RoomProperty names the room's entries,
 * PlayerProperty names each player's entries, and RoomState and PlayerState give the stage of the
 * room and of a player.
 */
namespace Eagle.Realtime
{
public enum RoomProperty : byte
{
	None = 0,

	/// <summary>
	/// The four result keys run 1 to 4 in order, so ResultPlayer0 plus a zero-based index n gives
	/// the key for player n.
	/// </summary>
	ResultPlayer0 = 1,
	ResultPlayer1 = 2,
	ResultPlayer2 = 3,
	ResultPlayer3 = 4,

	/// <summary>
	/// The nine hole keys run 5 to 13, one per hole in order, so HoleInfo_1 plus n gives hole n+1.
	/// </summary>
	HoleInfo_1 = 5,
	HoleInfo_2 = 6,
	HoleInfo_3 = 7,
	HoleInfo_4 = 8,
	HoleInfo_5 = 9,
	HoleInfo_6 = 10,
	HoleInfo_7 = 11,
	HoleInfo_8 = 12,
	HoleInfo_9 = 13,

	State = 14,
	RealtimeHoleSetCode = 15,
	BattleId = 16,
	OrderedUserIdList = 17,
	DisplayName = 18,
	GolfForceGroup = 19,
	TagDifficultGroup = 20,
	TagTimeGroup = 21,
	CurrentHoleSetIndex = 22,
	StartingMemberCount = 23,
	CurrentHoleCupInTime = 24,
	CreatorCharacterId = 25,
	WasStartedHole = 26
}


public enum PlayerProperty : byte
{
    UserId = 0,
	EquipmentInfo = 1,
	Gender = 2,
	CharacterId = 3,
	StrokeCount = 4,
	Score = 5,
	PlayPoints = 6,
	Rewards = 7,
	Rank = 8,
	PlayerState = 9,
	GolfForce = 10,
	EnterRoomTime = 11,
	StrokeCountList = 12,
	ScoreList = 13, 
	PlayPointsList = 14,
	GimmickCodes = 15

	// ※ byte 扱いのため、最大256
}


public enum RoomState : byte
{
	Waiting = 0,
	Playing = 1
}

public enum PlayerState : byte
{
	None = 0,
	WaitStart = 1,
	Playing = 2,
	CupIn = 3,
	NextHole = 4,
}
}
