/// <summary>
/// Gimmick that restricts woods, wedges and irons, so on its own it leaves only the putter allowed.
/// </summary>
public class PermitOnlyPutterGimmick : GimmickBase
{
    public PermitOnlyPutterGimmick(GimmickInvoker invoker)
    {
        this.invoker = invoker;
    }

    public override bool IsRestrictWood
    {
        get
        {
            return true;
        }
    }

    public override bool IsRestrictWedge
    {
        get
        {
            return true;
        }
    }
    public override bool IsRestrictIron
    {
        get
        {
            return true;
        }
    }
}
