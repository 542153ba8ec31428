/*
 * Gives one entry point to every master table. Each Get method returns what its table's static
 * Load gives and keeps nothing itself. Whether a call reads the file again or returns a table
 * loaded earlier is decided by Load. The asset holds no state between calls, so the getters can be
 * called in any order.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// The master data: every table of the game, each read from its CSV file in Folder when asked for.
/// </summary>
public class MasterDataAsset : ScriptableObject
{
	/// <summary>Where the master data that ships with the game lies.</summary>
	public static string Folder = Path.Combine(AssetLoader.DataFolder, "MasterData");

	public AppRewardTable GetAppRewardTable()
	{
		return AppRewardTable.Load();
	}

	public CourseEffectTable GetCourseEffectTable()
	{
		return CourseEffectTable.Load();
	}

	public CourseGroundParamTable GetCourseGroundParamTable()
	{
		return CourseGroundParamTable.Load();
	}

	public CourseTable GetCourseTable()
	{
		return CourseTable.Load();
	}

	public DefaultCharacterNameTable GetDefaultCharacterNameTable()
	{
		return DefaultCharacterNameTable.Load();
	}

	public EquipmentSetItemTable GetEquipmentSetItemTable()
	{
		return EquipmentSetItemTable.Load();
	}

	public EquipmentSetTable GetEquipmentSetTable()
	{
		return EquipmentSetTable.Load();
	}

	public EventBadgeTable GetEventBadgeTable()
	{
		return EventBadgeTable.Load();
	}

	public EventRewardTable GetEventRewardTable()
	{
		return EventRewardTable.Load();
	}

	public EventTable GetEventTable()
	{
		return EventTable.Load();
	}

	public GachaDrawTypeTable GetGachaDrawTypeTable()
	{
		return GachaDrawTypeTable.Load();
	}

	public GachaLineupTable GetGachaLineupTable()
	{
		return GachaLineupTable.Load();
	}

	public GachaTable GetGachaTable()
	{
		return GachaTable.Load();
	}

	public GimmickLotteryTable GetGimmickLotteryTable()
	{
		return GimmickLotteryTable.Load();
	}

	public GimmickTable GetGimmickTable()
	{
		return GimmickTable.Load();
	}

	public HoleSetTable GetHoleSetTable()
	{
		return HoleSetTable.Load();
	}

	public HoleTable GetHoleTable()
	{
		return HoleTable.Load();
	}

	public InformationBannerTable GetInformationBannerTable()
	{
		return InformationBannerTable.Load();
	}

	public ItemEffectTable GetItemEffectTable()
	{
		return ItemEffectTable.Load();
	}

	public ItemLineupTable GetItemLineupTable()
	{
		return ItemLineupTable.Load();
	}

	public ItemSeriesTable GetItemSeriesTable()
	{
		return ItemSeriesTable.Load();
	}

	public ItemTable GetItemTable()
	{
		return ItemTable.Load();
	}

	public LevelTable GetLevelTable()
	{
		return LevelTable.Load();
	}

	public LoginBonusTable GetLoginBonusTable()
	{
		return LoginBonusTable.Load();
	}

	/// <summary>
	/// Rows with a zero or negative code never reach this table (see LoginMessageTable.AddData).
	/// </summary>
	public LoginMessageTable GetLoginMessageTable()
	{
		return LoginMessageTable.Load();
	}

	/// <summary>
	/// This and the next two merge tables keep every row whose code is non-zero, negative codes
	/// included, and read only the code column.
	/// </summary>
	public MergeConstantTable GetMergeConstantTable()
	{
		return MergeConstantTable.Load();
	}

	public MergeLevelupTable GetMergeLevelupTable()
	{
		return MergeLevelupTable.Load();
	}

	public MergeParameterUpgradeTable GetMergeParameterUpgradeTable()
	{
		return MergeParameterUpgradeTable.Load();
	}

	public NPCWindowTable GetNPCWindowTable()
	{
		return NPCWindowTable.Load();
	}

	public NewBadgeTable GetNewBadgeTable()
	{
		return NewBadgeTable.Load();
	}

	public NightmareEventTable GetNightmareEventTable()
	{
		return NightmareEventTable.Load();
	}

	public NightmareRewardTable GetNightmareRewardTable()
	{
		return NightmareRewardTable.Load();
	}

	public NightmareStageHoleTable GetNightmareStageHoleTable()
	{
		return NightmareStageHoleTable.Load();
	}

	public NightmareStageTable GetNightmareStageTable()
	{
		return NightmareStageTable.Load();
	}

	/// <summary>
	/// Each entry holds param_type and weight as well as its code.
	/// </summary>
	public ParameterEnchantRandomSeedTable GetParameterEnchantRandomSeedTable()
	{
		return ParameterEnchantRandomSeedTable.Load();
	}

	/// <summary>
	/// Each entry holds material_rarity, a min_value to max_value range, and gold.
	/// </summary>
	public ParameterEnchantTable GetParameterEnchantTable()
	{
		return ParameterEnchantTable.Load();
	}

	/// <summary>
	/// The play point table and both player parameter tables read only the code and drop rows whose
	/// code is zero.
	/// </summary>
	public PlayPointTable GetPlayPointTable()
	{
		return PlayPointTable.Load();
	}

	public PlayerParameterEffectTable GetPlayerParameterEffectTable()
	{
		return PlayerParameterEffectTable.Load();
	}

	public PlayerParameterPlayPointTable GetPlayerParameterPlayPointTable()
	{
		return PlayerParameterPlayPointTable.Load();
	}

	public PlayerRankTable GetPlayerRankTable()
	{
		return PlayerRankTable.Load();
	}

	/// <summary>
	/// Holds only rows with a positive code, each with an upperRank to lowerRank range and a reward
	/// name.
	/// </summary>
	public RankingRewardTable GetRankingRewardTable()
	{
		return RankingRewardTable.Load();
	}

	public RealtimeHoleSetTable GetRealtimeHoleSetTable()
	{
		return RealtimeHoleSetTable.Load();
	}

	public RealtimeHoleTable GetRealtimeHoleTable()
	{
		return RealtimeHoleTable.Load();
	}

	public ReplayBattleHoleSetTable GetReplayBattleHoleSetTable()
	{
		return ReplayBattleHoleSetTable.Load();
	}

	public RewardTable GetRewardTable()
	{
		return RewardTable.Load();
	}

	public ScenarioTable GetScenarioTable()
	{
		return ScenarioTable.Load();
	}

	public ShotCurveTable GetShotCurveTable()
	{
		return ShotCurveTable.Load();
	}

	public SkillTable GetSkillTable()
	{
		return SkillTable.Load();
	}

	/// <summary>
	/// Team events need only a non-zero code; their reward rows add teamEventCode, targetType,
	/// targetValue and a reward name.
	/// </summary>
	public TeamEventTable GetTeamEventTable()
	{
		return TeamEventTable.Load();
	}

	public TeamEventRewardTable GetTeamEventRewardTable()
	{
		return TeamEventRewardTable.Load();
	}

	/// <summary>
	/// The lineup table keeps rows with a non-zero code.
	/// </summary>
	public TradeShopLineupTable GetTradeShopLineupTable()
	{
		return TradeShopLineupTable.Load();
	}

	/// <summary>
	/// Both trial event stage tables drop rows with a zero or negative code; the stage table links
	/// each row to its event through master_trial_event_code.
	/// </summary>
	public TrialEventStageScenarioTable GetTrialEventStageScenarioTable()
	{
		return TrialEventStageScenarioTable.Load();
	}

	public TrialEventStageTable GetTrialEventStageTable()
	{
		return TrialEventStageTable.Load();
	}

	public TrialEventTable GetTrialEventTable()
	{
		return TrialEventTable.Load();
	}

	public TrialStageScenarioTable GetTrialStageScenarioTable()
	{
		return TrialStageScenarioTable.Load();
	}

	public TrialStageTable GetTrialStageTable()
	{
		return TrialStageTable.Load();
	}
}
