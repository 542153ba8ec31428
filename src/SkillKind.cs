/// <summary>
/// The kind of one skill set (SKILL_DATA.skillA / skillB hold these values as int). Numbered as SkillID
/// numbers the same names; BunkerClubShot and WindTailWind, which SkillID lacks, take the next free
/// number of their group. 0 is no skill set.
/// </summary>
public enum SkillKind
{
	None				= 0,

	//シューティングスキル
	TomahawkShot		= 101,
	BunkerClubShot		= 102,

	//バラティコントロールスキル
	WindStop			= 201,
	WindPowerUp			= 202,
	WindPowerDown		= 203,
	WindDirectionReset	= 204,
	WindTailWind		= 205,

	//パッティングスキル
	PuttingLine			= 301,

	//パフォーマンススキル
	PowerParamUp		= 401,
	ControlParamUp		= 402,
	SpinParamUp			= 403,
	StabilityParamUp	= 404,

	//プレイスキル
	PlayPointUp			= 501,

	MizukiriShot		= 601,
	LeafThroughShot		= 602,

	PowerUpShot			= 801,
}
