/// <summary>
/// Gimmick with no overrides, so every hook and query keeps the base class behavior.
/// </summary>
public class BlankGimmick : GimmickBase
{
    public BlankGimmick(GimmickInvoker invoker)
    {
        this.invoker = invoker;
    }
}
