/// <summary>
/// Gimmick that only restricts woods for as long as it is active.
/// </summary>
public class RestrictWoodClubGimmick : GimmickBase
{
    public RestrictWoodClubGimmick(GimmickInvoker invoker)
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
}
