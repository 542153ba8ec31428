/*
 * Gimmick whose skill info is built from gimmick skill contents, so ForceInvokeSkill selects that
 * skill.
 */
using Eagle.Gimmick;

public class HybridGimmick : GimmickBase
{
    public HybridGimmick(GimmickInvoker invoker, GimmickSkillContents contents)
    {
        this.invoker = invoker;
        skillInfo = SkillInfo.ConstructGimmick(contents);
    }
}
