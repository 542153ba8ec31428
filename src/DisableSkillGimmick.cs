/*
 * Gimmick that only carries skill kinds; CanUseSkill reads them through IDisableSkillGimmick to
 * block matching skills.
 */
using System.Collections.Generic;

public class DisableSkillGimmick : GimmickBase, IDisableSkillGimmick
{
    public List<SkillKind> ExcludedSkillKindList { get; private set; }

    public DisableSkillGimmick(GimmickInvoker invoker, List<SkillKind> excludedSkillKindList)
    {
        this.invoker = invoker;
        ExcludedSkillKindList = excludedSkillKindList;
    }
}
