/*
 * Gimmick that fixes the wind to its stored velocity and angle at each shot preparation and,
 * through IDisableSkillGimmick, blocks skills that contain any listed kind.
 */
using System.Collections.Generic;

public class WindFixAndDisableSkillGimmick : GimmickBase, IDisableSkillGimmick
{
    public float WindAngle { get; private set; }
    public float WindVelocity { get; private set; }
    public List<SkillKind> ExcludedSkillKindList { get; private set; }

    public WindFixAndDisableSkillGimmick(GimmickInvoker invoker, float windAngle, float windVelocity, List<SkillKind> excludedSkillKindList)
    {
        this.invoker = invoker;
        WindAngle = windAngle;
        WindVelocity = windVelocity;
        ExcludedSkillKindList = excludedSkillKindList;
    }

    public override void OnPreparePlayerShot()
    {
        // Arguments go in velocity-then-angle order, the reverse of the constructor's parameters.
        controller.UpdateWind(WindVelocity, WindAngle);
    }
}
