/*
 * Gimmick whose CalcProcess multiplies by its boost value; ShotGaugeProcessList collects it.
 */
using Eagle.Gimmick;

public class ShotGaugeGimmick : GimmickBase
{
    public ShotGaugeGimmick(GimmickInvoker invoker, float boostValue)
    {
        this.invoker = invoker;
        BoostValue = boostValue;
        CurrentCalcStrategy = CalcStrategy.Multi;
    }
}
