/*
 * Gimmick that boosts one player parameter through CalcProcess; at shot preparation it
 * recalculates parameters and resets the HUD.
 */
using Eagle.Gimmick;

public class ParameterGimmick : GimmickBase
{
    public ParameterGimmick(GimmickInvoker invoker, ParameterName parameterName, CalcStrategy calcStrategy, float value)
    {
        this.invoker = invoker;
        CurrentParameterName = parameterName;
        CurrentCalcStrategy = calcStrategy;
        BoostValue = value;
    }

    public override void OnPreparePlayerShot()
    {
        Player.RecalcParameters();
        Hud.ResetGUI();
    }

    /// <summary>
    /// Replaces the per-lie flags: Power and Control boosts are off on the green, and every other
    /// parameter is enabled on any lie.
    /// </summary>
    public override bool IsEnabled()
    {
        if (CurrentParameterName == ParameterName.Power || CurrentParameterName == ParameterName.Control)
        {
            return !Player.GolfBall.IsOnGreen();
        }
        return true;
    }
}
