/// <summary>
/// Gimmick that only restricts wedges for as long as it is active.
/// </summary>
public class RestrictWedgeClubGimmick : GimmickBase
{
    public RestrictWedgeClubGimmick(GimmickInvoker invoker)
    {
        this.invoker = invoker;
    }

    public override bool IsRestrictWedge
    {
        get
        {
            return true;
        }
    }
}
