/// <summary>
/// Gimmick that only restricts irons for as long as it is active.
/// </summary>
public class RestrictIronClubGimmick : GimmickBase
{
    public RestrictIronClubGimmick(GimmickInvoker invoker)
    {
        this.invoker = invoker;
    }

    public override bool IsRestrictIron
    {
        get
        {
            return true;
        }
    }
}
