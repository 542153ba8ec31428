/*
 * Gimmick that builds skill info from a skill code and level given as text, so ForceInvokeSkill
 * selects that skill.
 */
using Eagle.Gimmick;

public class ImmovableSkillGimmick : GimmickBase
{
    public ImmovableSkillGimmick(GimmickInvoker invoker, string skillCode, string skillLevel)
    {
        this.invoker = invoker;
        int skillIdParsed = 0;
        int.TryParse(skillCode, out skillIdParsed);
        int levelParsed = 1;
        int.TryParse(skillLevel, out levelParsed);
        skillInfo = SkillInfo.Create(skillIdParsed, levelParsed, true);
    }
}
