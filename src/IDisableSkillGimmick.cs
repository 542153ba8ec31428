using System.Collections.Generic;

/// <summary>
/// A gimmick that forbids skills of some kinds while it is in play (GimmickInvoker.CanUseSkill).
/// </summary>
public interface IDisableSkillGimmick
{
	List<SkillKind> ExcludedSkillKindList { get; }
}
