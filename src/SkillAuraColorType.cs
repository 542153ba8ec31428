/// <summary>
/// The aura a skill shows while it works (SKILL_DATA.resultType), in the order SkillInfo.ResultType's
/// comment lists them (青 黄 赤 オレンジ). 0 is no aura (GolfPlayer.IsSkillAuraColorTypeNone).
/// </summary>
public enum SkillAuraColorType
{
	None	= 0,
	Blue	= 1,
	Yellow	= 2,
	Red		= 3,
	Orange	= 4,
}
