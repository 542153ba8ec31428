using System;
using System.Collections.Generic;

/// <summary>
/// One skill: up to two skill sets (A and B, each a SkillKind with a value pair per level) and, per
/// level, the MP cost and the play points it gives. The level lists hold SkillTable.levelMax entries,
/// level 1 first; SkillInfo reads entry Level - 1.
/// </summary>
[Serializable]
public class SKILL_DATA : DATA
{
	[Serializable]
	public class SkillLevelData
	{
		public float parameter1 ;
		/// <summary>Text; several values are separated by '|' (SkillInfo.SkillSet.GetParam2AsFloat).</summary>
		public string parameter2 = string.Empty ;
	}

	[Serializable]
	public class SkillCommonLevelData
	{
		public int cost ;//消費MP
		public int playPoint ;
	}

	public string name = string.Empty ;
	/// <summary>May hold [level], [param_a1], [param_a2], [param_b1], [param_b2] (SkillInfo.GetDescription).</summary>
	public string description = string.Empty ;
	/// <summary>SkillAuraColorType; 0 = no aura.</summary>
	public int resultType ;
	public int condition ;//実行条件の種類
	/// <summary>SkillKind of set A; 0 = none.</summary>
	public int skillA ;
	/// <summary>SkillKind of set B; 0 = none.</summary>
	public int skillB ;
	public List<SkillLevelData> skillALevel = new List<SkillLevelData>() ;
	public List<SkillLevelData> skillBLevel = new List<SkillLevelData>() ;
	public List<SkillCommonLevelData> skillCommonLevel = new List<SkillCommonLevelData>() ;
	/// <summary>The skill's icon.</summary>
	public string SpriteName = string.Empty ;
}
