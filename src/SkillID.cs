/// @brief スキルを一意に特定するID
public enum SkillID
{
	//NONE
	/// @brief None_Skill.
	None				= 0,
	
	//シューティングスキル
	/// @brief BC_PB_Skill
	TomahawkShot		= 101,

	//バラティコントロールスキル
	/// @brief WC_SS_Skill
	WindStop			= 201,
	/// @brief WC_PU_Skill
	WindPowerUp			= 202,
	/// @brief WC_PD_Skill
	WindPowerDown		= 203,
	/// @brief WC_DR_Skill
	WindDirectionReset	= 204,
	
	//パッティングスキル
	/// @brief PC_PL_Skill
	PuttingLine			= 301,

	//パフォーマンススキル
	/// @brief パワーパラメータ上昇
	PowerParamUp		= 401,

	/// @brief コントロールパラメータ上昇
	ControlParamUp		= 402,

	/// @brief スピンパラメータ上昇
	SpinParamUp			= 403,

	/// @brief 安定感パラメータ上昇
	StabilityParamUp	= 404,
	
	//プレイスキル
	/// @brief FS_CS_Skill
	PlayPointUp			= 501,

	//! ミツメで水切りショットを打てるスキル
	MizukiriShot		= 601,

	//木の枝を突き抜けるショットを打てるスキル
	LeafThroughShot		= 602,

	//ショットゲージのスキル

	/// @brief ショットゲージ振り幅低下.
	ShotGaugeSlow		= 701,

	/// @brief ショットゲージ振り幅強化.
	PowerUpShot			= 801,
};
