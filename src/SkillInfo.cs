/*
 * Wraps one skill master row with the level it is used at and splits it into two SkillSet halves,
 * A and B, whose parameters come from that level's entry in the row's per-level lists. Instances
 * come from the Create overloads, which look the row up by code through MasterDataManager and
 * return null for codes of zero or less, or from ConstructGimmick, which builds a one-level row in
 * memory. Queries classify the skill by the kinds of its two halves, fill description
 * placeholders, price it by level and map resultType to aura effects. Gimmick instances report
 * their code negated and cost nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using IxreLix.Network;

/// <summary>
/// スキル情報クラス
/// </summary>
public class SkillInfo
{
	/// <summary>
	/// スキルデータ
	/// </summary>
	/// <value>スキルデータ</value>
	public SKILL_DATA Data { get; private set; }
	/// <summary>
	/// スキルコード
	/// </summary>
	/// <value>スキルコード</value>
	public int Code
    {
        get 
        { 
            // Gimmick skills negate the stored code, so a gimmick code of 5 reads as -5, apart
            // from the positive codes Create accepts.
            if(IsGimmick)
            {
                return Data.code * -1;
            }
            return Data.code; 
        }
    }
    /// <summary>
	/// スキルレベル
	/// </summary>
	/// <value>スキルレベル</value>
	public int Level{ get; private set; }
	/// <summary>
	/// スキル名
	/// </summary>
	/// <value>スキル名</value>
	public string Name
    { 
        get { return Data.name; }
    }
    /// <summary>
    /// オーラ演出の種類
    /// 青 黄 赤 オレンジ
    /// </summary>
    public int ResultType
    {
        get { return Data.resultType; }
    }
    /// <summary>
    /// 実行条件の種類
    /// </summary>
    public int Condition
    {
        get { return Data.condition; }
    }

    /// <summary>
    /// スキルセットA 情報
    /// </summary>
    public SkillSet SkillA;

    /// <summary>
    /// スキルセットB 情報
    /// </summary>
    public SkillSet SkillB;

    /// <summary>
    /// ギミック
    /// </summary>
    private bool IsGimmick = false;

    /// <summary>
    /// 上書きスプライト名
    /// </summary>
    public string OverwriteSpriteName = string.Empty;

	/// <summary>
	/// スキルが空かを返す
	/// </summary>
	/// <value>スキルが空か</value>
    public bool IsEmpty{
		get{
			// Checks the possibly negated Code, so a gimmick counts as empty only when its stored
			// code is 0.
			return Code == 0;
		}
	}
	/// <summary>
	/// Each access builds a fresh object at level 0, which sends both SkillSets down their
	/// out-of-range branch, so no per-level list is read.
	/// </summary>
	public static SkillInfo Empty{
		get{
			var data = new SKILL_DATA();
			return new SkillInfo(0, data);
		}
	}

	private SkillInfo(int level, SKILL_DATA skillData, bool isGimmick = false) {
		Level = level;
		Data = skillData;
		// Both halves use the same level; the casts turn the row's integer kinds into SkillKind.
		this.SkillA = new SkillSet(skillData.skillALevel, this.Code, level, (SkillKind)skillData.skillA);
		this.SkillB = new SkillSet(skillData.skillBLevel, this.Code, level, (SkillKind)skillData.skillB);
        this.IsGimmick = isGimmick;
	}

	/// <summary>
	/// SkillInfoを生成
	/// </summary>
	/// <returns>SkillInfo</returns>
	/// <param name="info">キャラクターアイテム情報</param>
	public static SkillInfo Create(CharacterItemInfo info) {
		// Items without a positive master code have no skill, so null is returned before any
		// master lookup.
		if(info.MasterItemCode <= 0)
			return null;
		var itemMaster = MasterDataManager.Instance.GetItemData(info.MasterItemCode);
		// The skill code comes from the item master, the level from the character's item.
		return Create(itemMaster.skillCode, info.SkillLevel);
	}

	/// <summary>
	/// SkillInfoを生成
	/// </summary>
	/// <returns>SkillInfo</returns>
	/// <param name="shot">1打の情報</param>
	public static SkillInfo Create(ShotRecordInfo shot) {
		// A shot with no recorded skill becomes code 0, which the int overload turns into null.
		int skill = shot.Skill ?? 0;
		int skillLevel = shot.SkillLevel ?? 0;
		return Create(skill, skillLevel);
	}

	/// <summary>
	/// SkillInfoを生成
	/// </summary>
	/// <returns>SkillInfo</returns>
	/// <param name="skillCode">スキルコード</param>
	/// <param name="skillLevel">スキルレベル</param>
	public static SkillInfo Create(int skillCode, int skillLevel, bool isGimmick = false) {
		// Codes of zero or less give null, so callers must handle null rather than an empty
		// SkillInfo.
		if(skillCode <= 0)
			return null;
		var data = MasterDataManager.Instance.GetSkillData(skillCode);
		return new SkillInfo(skillLevel, data, isGimmick);
    }

    /// <summary>
    /// Builds a skill row in memory from gimmick contents instead of the master: each level list
    /// gets exactly one entry, so level 1 is the only usable level, and the common entry sets cost
    /// and play points to 0.
    /// </summary>
    public static SkillInfo ConstructGimmick(GimmickSkillContents contents)
    {
        //  データを作成
        SKILL_DATA data = new SKILL_DATA();
        data.code = contents.Code;
        data.name = contents.Name;
        data.description = contents.Description;
        data.resultType = contents.ResultType;
        data.condition = contents.Condition;

        data.skillA = contents.SkillACode;
        data.skillALevel = new List<SKILL_DATA.SkillLevelData>();
        SKILL_DATA.SkillLevelData skillALevel = new SKILL_DATA.SkillLevelData();
        skillALevel.parameter1 = contents.SkillAParameter1;
        skillALevel.parameter2 = contents.SkillAParameter2;
        data.skillALevel.Add(skillALevel);


        data.skillB = contents.SkillBCode;
        data.skillBLevel = new List<SKILL_DATA.SkillLevelData>();
        SKILL_DATA.SkillLevelData skillBLevel = new SKILL_DATA.SkillLevelData();
        skillBLevel.parameter1 = contents.SkillBParameter1;
        skillBLevel.parameter2 = contents.SkillBParameter2;
        data.skillBLevel.Add(skillBLevel);

        data.skillCommonLevel = new List<SKILL_DATA.SkillCommonLevelData>();
        SKILL_DATA.SkillCommonLevelData commonLevel = new SKILL_DATA.SkillCommonLevelData();
        commonLevel.cost = 0;
        commonLevel.playPoint = 0;
        data.skillCommonLevel.Add(commonLevel);

        // The object initializer sets the sprite override after the constructor has run with the
        // gimmick flag.
        return new SkillInfo(1, data, true){ OverwriteSpriteName = contents.SpriteName };
    }

    /// <summary>
    /// バンカーショットか
    /// </summary>
    /// <param name="clubType">クラブの種類</param>
    public bool IsBunkerClubShot(GolfClubEnum clubType)
    {
        // False unless one half is a BunkerClubShot; putters are then excluded, and other clubs
        // qualify when their enum value is at least that half's parameter1, so a parameter1 of 3
        // admits clubs valued 3 or more.
        SkillSet bunkerClubShotSkill = GetSkillSet(SkillKind.BunkerClubShot);
        if (bunkerClubShotSkill == null)
        {
            return false;
        }
        //  使用クラブがパターであるか
        if (clubType == GolfClubEnum.Putter)
        {
            return false;
        }
        //  ドライバー > クラブ のため、クラブ番号で比較する必要はない
        return (int)clubType >= (int)bunkerClubShotSkill.parameter1;
    }

    /// <summary>
    /// 指定したスキル種別
    /// </summary>
    public bool ContainsKind(SkillKind kind)
    {
        SkillSet skillSet = GetSkillSet(kind);
        return skillSet != null;
    }

    /// <summary>
    /// ショット系スキルが含まれているか
    /// </summary>
    private static readonly List<SkillKind> shotSkillKindList = new List<SkillKind>() {
        SkillKind.TomahawkShot,
        SkillKind.MizukiriShot,
        SkillKind.LeafThroughShot,
        SkillKind.PowerUpShot,
        SkillKind.BunkerClubShot,
    };
    public bool IsShotSkill()
    {
        // A skill counts when either half's kind is in the list; the kind checks below follow the
        // same either-half rule.
        return shotSkillKindList.Contains(SkillA.Kind) || shotSkillKindList.Contains(SkillB.Kind);
    }

    /// <summary>
    /// パター以外のスキル
    /// </summary>
    private static readonly List<SkillKind> NonPuttSkillList = new List<SkillKind>() {
        SkillKind.TomahawkShot,
        SkillKind.MizukiriShot,
        SkillKind.LeafThroughShot,
        SkillKind.PowerUpShot,
        SkillKind.PowerParamUp,
        SkillKind.ControlParamUp,
        SkillKind.SpinParamUp,
        SkillKind.StabilityParamUp
    };
    /// <summary>
    /// Besides the shot kinds, the four parameter-up kinds count here; BunkerClubShot does not.
    /// </summary>
    public bool IsNonPuttSkill()
    {
        return NonPuttSkillList.Contains(SkillA.Kind) || NonPuttSkillList.Contains(SkillB.Kind);
    }

    /// <summary>
    /// バンカー系スキルが含まれているか
    /// </summary>
    private static readonly List<SkillKind> BunkerSkillList = new List<SkillKind>() {
        SkillKind.BunkerClubShot
    };
    public bool IsBunkerSkill()
    {
        return BunkerSkillList.Contains(SkillA.Kind) || BunkerSkillList.Contains(SkillB.Kind);
    }
    
    /// <summary>
    /// 風系スキルが含まれているか
    /// </summary>
    private static readonly List<SkillKind> WindSkillList = new List<SkillKind>() {
        SkillKind.WindStop,
        SkillKind.WindPowerUp,
        SkillKind.WindPowerDown,
        SkillKind.WindDirectionReset,
        SkillKind.WindTailWind
    };
    public bool IsWindSkill()
    {
        return WindSkillList.Contains(SkillA.Kind) || WindSkillList.Contains(SkillB.Kind);
    }

    /// <summary>
    /// パター系スキルが含まれているか
    /// </summary>
    private static readonly List<SkillKind> PuttSkillList = new List<SkillKind>() {
        SkillKind.PuttingLine
    };
    public bool IsPuttSkill()
    {
        return PuttSkillList.Contains(SkillA.Kind) || PuttSkillList.Contains(SkillB.Kind);
    }

    /// <summary>
    /// 無効時演出再生する対象のスキル・リスト
    /// </summary>
    private readonly List<SkillKind> invokableSkills = new List<SkillKind>(){
        SkillKind.WindDirectionReset,
        SkillKind.WindTailWind,
        SkillKind.PuttingLine
    };
    /// <summary>
    /// 無効時演出再生する対象かどうか
    /// </summary>
    public bool IsInvokableSkill()
    {
        // Unlike the other kind lists, this one is an instance field, so each SkillInfo holds its
        // own copy.
        return this.invokableSkills.Contains(SkillA.Kind) || this.invokableSkills.Contains(SkillB.Kind);
    }
    
    /// <summary>
    /// アイコン名を返す
    /// </summary>
    public string GetIconName()
    {
        // A non-empty override, as ConstructGimmick sets, wins over the row's sprite name.
        if(string.IsNullOrEmpty(OverwriteSpriteName))
        {
            return Data.SpriteName;
        }
        return OverwriteSpriteName;
    }

    /// <summary>
    /// スキルのコストを返す
    /// </summary>
    public int GetCost()
    {
        //  ギミック
        if(IsGimmick)
        {
            return 0;
        }

        // Only levels 1 to SkillTable.levelMax index the common list; level 3 reads entry 2, and
        // anything else costs 0.
        if (Level <= 0 || Level > SkillTable.levelMax)
        {
            return 0;
        }

        return Data.skillCommonLevel[Level - 1].cost;
    }

    /// <summary>
    /// プレイポイントを返す
    /// </summary>
    public PlayPoint GetPlayPoint()
    {
        // No gimmick check here: a gimmick at level 1 gets its single entry's play point of 0,
        // while out-of-range levels give null.
        if (Level <= 0 || Level > SkillTable.levelMax)
        {
            return null;
        }
        return new PlayPoint(PlayPointType.Skill, Data.name, Data.skillCommonLevel[Level - 1].playPoint);
    }

    public string GetDescription()
    {
        // Placeholders are replaced with the level and both halves' parameters: with Level 2,
        // "[level]" becomes "2".
        return Data.description.Replace("[level]", Level.ToString())
                .Replace("[param_a1]", SkillA.parameter1.ToString())
                .Replace("[param_a2]", SkillA.parameter2)
                .Replace("[param_b1]", SkillB.parameter1.ToString())
                .Replace("[param_b2]", SkillB.parameter2);
    }

    /// <summary>
    /// Half A is checked first, so when both halves share a kind, A is returned; null when neither
    /// matches.
    /// </summary>
    public SkillSet GetSkillSet(SkillKind kind)
    {
        if (SkillA.Kind == kind)
        {
            return SkillA;
        }
        if (SkillB.Kind == kind)
        {
            return SkillB;
        }
        return null;
    }
    
    /// <summary>
    /// アイコン横に表示されるアイコンタイプ
    /// </summary>
    private static readonly Dictionary<SkillKind, string> infoIcons = new Dictionary<SkillKind, string>(){
        { SkillKind.WindDirectionReset, "icon count" },
        { SkillKind.WindTailWind, "icon count" },
        { SkillKind.PuttingLine, "icon count" },
        { SkillKind.PowerParamUp, "icon power" },
        { SkillKind.ControlParamUp, "icon control" },
        { SkillKind.SpinParamUp, "icon spin" },
        { SkillKind.StabilityParamUp, "icon stavirity" },
        { SkillKind.PlayPointUp, "icon PP" }
    };

    /// <summary>
    /// resultType is read as an aura color and values outside the four colors give null; the ball
    /// and explosion lookups below use the same mapping and must stay in step with it.
    /// </summary>
    public System.Nullable<SkillEffectID> GetBodyAuraEffectID()
    {
        switch ((SkillAuraColorType)(Data.resultType))
        {
            case SkillAuraColorType.Orange:
                return SkillEffectID.OrangeAura;
            case SkillAuraColorType.Yellow:
                return SkillEffectID.YellowAura;
            case SkillAuraColorType.Blue:
                return SkillEffectID.BlueAura;
            case SkillAuraColorType.Red:
                return SkillEffectID.RedAura;
            default:
                return null;
        }
    }

    public SkillEffectID? GetBallAuraEffectID()
    {
        switch ((SkillAuraColorType)(Data.resultType))
        {
            case SkillAuraColorType.Orange:
                return SkillEffectID.OrangeAuraBall;
            case SkillAuraColorType.Yellow:
                return SkillEffectID.YellowAuraBall;
            case SkillAuraColorType.Blue:
                return SkillEffectID.BlueAuraBall;
            case SkillAuraColorType.Red:
                return SkillEffectID.RedAuraBall;
            default:
                return null;
        }
    }

    public SkillEffectID? GetBallExplodeEffectID()
    {
        switch ((SkillAuraColorType)(Data.resultType))
        {
            case SkillAuraColorType.Orange:
                return SkillEffectID.OrangeAuraBallExplode;
            case SkillAuraColorType.Yellow:
                return SkillEffectID.YellowAuraBallExplode;
            case SkillAuraColorType.Blue:
                return SkillEffectID.BlueAuraBallExplode;
            case SkillAuraColorType.Red:
                return SkillEffectID.RedAuraBallExplode;
            default:
                return null;
        }
    }
    
    /// <summary>
    /// スキル・セット
    /// </summary>
    public class SkillSet
    {
        public SkillKind Kind;

        /// <summary>
        /// Level and Code are kept for the warning messages; Level also picks the level entry in
        /// the constructor.
        /// </summary>
        private int Level;

        private int Code;

        private List<SKILL_DATA.SkillLevelData> LevelData;

        /// <summary>
        /// Both parameters are fixed at construction from the chosen level entry; parameter2 stays
        /// text and is parsed on demand.
        /// </summary>
        public float parameter1;
        public string parameter2;
            
        public SkillSet(List<SKILL_DATA.SkillLevelData> data, int code, int level, SkillKind kind)
        {
            Level = level;
            Code = code;
            LevelData = data;
            Kind = kind;
            // Level 0, negative or above SkillTable.levelMax skips the list; otherwise level n
            // reads entry n - 1, so the list needs at least Level entries, and a gimmick's level 1
            // reads its single entry 0.
            if(Level <= 0 || Level > SkillTable.levelMax)
            {
                parameter1 = 0;
                parameter2 = string.Empty;
            }
            else
            {
                parameter1 = LevelData[Level - 1].parameter1;
                parameter2 = LevelData[Level - 1].parameter2;
            }

        }

        public float GetParam2AsFloat()
        {
            float ret = 0f;
            // TryParse leaves ret at 0 on failure, so a bad or empty parameter2 logs a warning and
            // yields 0.
            if(!Single.TryParse(parameter2, out ret))
            {
                Debug.LogWarning(string.Format("Skill Code:{0} Kind:{1} Level{2} param2 parse failed.", Code, Kind, Level));
            }
            return ret;
        }

        public float GetParam2AsFloat(int index)
        {
            
            // parameter2 can hold several values separated by '|': for "1.5|2", index 1 parses
            // "2"; an index past the end logs a warning and returns 0.
            string[] strArray = parameter2.Split('|');
            if(index >= strArray.Length)
            {
                Debug.LogWarning(string.Format("Skill Code:{0} Kind:{1} Level{2} param2 Index{3} is out of range.", Code, Kind, Level, index));
                return 0f;
            }
            float ret = 0f;
            if(!Single.TryParse(strArray[index], out ret))
            {
                Debug.LogWarning(string.Format("Skill Code:{0} Kind:{1} Level{2} param2 Index{3} parse failed.", Code, Kind, Level, index));
            }
            return ret;
        }

        public bool ExistInfoIcon()
        {
            return infoIcons.ContainsKey(Kind);
        }

        public string GetInfoIcon()
        {
            // Indexes the dictionary directly, which throws KeyNotFoundException for kinds without
            // an icon, so callers check ExistInfoIcon first.
            return infoIcons[Kind];
        }
    }
}
