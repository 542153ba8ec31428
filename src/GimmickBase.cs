/*
 * Defines the state and hooks shared by every gimmick. Each gimmick holds the GimmickInvoker that
 * created it and reaches the HUD, player and course controller through it. The invoker fans its
 * calls out to the virtual On... hooks; the base versions do nothing, so subclasses override only
 * what they need. Per-lie flags drive IsEnabled, the IsRestrict... properties report banned club
 * groups, and skillInfo, curveData and the boost fields let ForceInvokeSkill, ForceCurve and
 * CalcProcess act for any subclass that sets them.
 */
using Eagle.Gimmick;
using System;

public abstract class GimmickBase
{
    //同一クラスにしか公開しないので、アクセサ化しない
    protected GimmickInvoker invoker;

    protected int code;
    protected string name;
    public string Description;
    protected SkillInfo skillInfo;
    protected SHOT_CURVE_DATA curveData;

    /// <summary>
    /// Per-lie enable flags, settable from outside and read by IsEnabled. They default to false, so
    /// a gimmick that is never configured is disabled on tee, bunker, green and collar.
    /// </summary>
    protected bool isEnableOnTee;
    protected bool isEnableOnBunker;
    protected bool isEnableOnGreen;
    protected bool isEnableOnCollar;

    /// <summary>
    /// Together these drive CalcProcess, and GimmickInvoker.ParamProcessList selects gimmicks by
    /// CurrentParameterName.
    /// </summary>
    public float BoostValue;
    public CalcStrategy CurrentCalcStrategy;
    public ParameterName CurrentParameterName;

    protected GimmickBase()
    {
    }

    /// <summary>
    /// Resolved through the invoker on every access, so the invoker must be set and its controller
    /// supplied by Setup first.
    /// </summary>
    protected GolfCourseHUD Hud
    {
        get
        {
            return invoker.Hud;
        }
    }

    protected GolfPlayer Player
    {
        get
        {
            return invoker.Player;
        }
    }

    protected GolfCourseController controller
    {
        get
        {
            return invoker.Controller;
        }
    }

    public int Code
    {
        get { return code; }
        set { code = value; }
    }
    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    public bool IsEnableOnTee
    {
        set
        {
            isEnableOnTee = value;
        }
    }
    public bool IsEnableOnBunker
    {
        set
        {
            isEnableOnBunker = value;
        }
    }
    public bool IsEnableOnGreen
    {
        set
        {
            isEnableOnGreen = value;
        }
    }
    public bool IsEnableOnCollar
    {
        set
        {
            isEnableOnCollar = value;
        }
    }
    /// <summary>
    /// Checks the lie in the fixed order green, tee, bunker, collar and returns the flag of the
    /// first match. A ball on none of these is enabled. For example, with isEnableOnGreen false, a
    /// ball on the green gives false even if a later check would also hold.
    /// </summary>
    public virtual bool IsEnabled()
    {
        if (Player.GolfBall.IsOnGreen())
        {
            return isEnableOnGreen;
        }
        if (Player.GolfBall.IsOnTee())
        {
            return isEnableOnTee;
        }
        if (Player.GolfBall.IsOnBunker())
        {
            return isEnableOnBunker;
        }
        if (Player.GolfBall.IsOnCollar())
        {
            return isEnableOnCollar;
        }
        return true;
    }
    /// <summary>
    /// Each defaults to false; the invoker ORs them across active gimmicks, so one gimmick
    /// returning true bans that club group.
    /// </summary>
    public virtual bool IsRestrictWood
    {
        get
        {
            return false;
        }
    }

    public virtual bool IsRestrictIron
    {
        get
        {
            return false;
        }
    }

    public virtual bool IsRestrictWedge
    {
        get
        {
            return false;
        }
    }

    public virtual bool IsRestrictPutter
    {
        get
        {
            return false;
        }
    }

    public virtual void OnPreparePlayerShot()
    {
        // Do nothing!!!
    }

    public virtual void OnSetAppearanceCamera()
    {
        // Do nothing!!!
    }

    public virtual void OnReadyForPlayer()
    {
        // Do nothing!!!
    }

    public virtual void WaitForReadyAvatar()
    {
        // Do nothing!!!
    }

    public virtual void OnImpactBall()
    {
        // Do nothing!!!
    }

    /// <summary>
    /// Only gimmicks that set skillInfo in their constructor select a skill; all others skip this.
    /// </summary>
    public void ForceInvokeSkill()
    {
        if (skillInfo != null)
        {
            controller.SelectUseSkill(skillInfo);
        }
    }

    /// <summary>
    /// Without curve data this does nothing. Otherwise it sets the curve on the controller, shows
    /// its icon and disables the HUD curve selector so the player cannot change it.
    /// </summary>
    public void ForceCurve()
    {
        if (curveData == null)
        {
            return;
        }
        controller.OnChangeShotCurveType(curveData);
        Hud.SetCurveTypeIcon(curveData);
        Hud.curveTypeSelector.Disable();
    }

    public bool IsForceCurve()
    {
        return curveData != null;
    }

    /// <summary>
    /// Builds a function for the current strategy that reads BoostValue when it is called, not when
    /// it is built. With BoostValue 1.5, Add maps 10 to 11.5, Multi maps 10 to 15 and Fixed maps
    /// any input to 1.5. Any other strategy gives null.
    /// </summary>
    public Func<float, float> CalcProcess
    {
        get
        {
            switch (CurrentCalcStrategy)
            {
                case CalcStrategy.Add:
                    return v =>
                    {
                        return v + BoostValue;
                    };
                case CalcStrategy.Multi:
                    return v =>
                    {
                        return v * BoostValue;
                    };
                case CalcStrategy.Fixed:
                    return v =>
                    {
                        return BoostValue;
                    };
                default:
                    return null;
            }
        }
    }
}
