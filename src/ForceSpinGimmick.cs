/*
 * Gimmick that fixes ball spin by sending its stored direction and power to the HUD at ball
 * impact.
 */
using UnityEngine;

public class ForceSpinGimmick : GimmickBase
{
    private Vector2 direction;
    private int power;
    public ForceSpinGimmick(GimmickInvoker invoker, Vector2 direction, int power)
    {
        this.invoker = invoker;
        this.direction = direction;
        this.power = power;
    }
    /// <summary>
    /// Same as the Vector2 overload, for callers holding separate X and Y components.
    /// </summary>
    public ForceSpinGimmick(GimmickInvoker invoker, float directionX, float directionY, int power)
    {
        this.invoker = invoker;
        this.direction = new Vector2(directionX, directionY);
        this.power = power;
    }

    public override void OnImpactBall()
    {
        Hud.SetBallSpinParam(direction, power, true);
    }
}
