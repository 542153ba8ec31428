/// <summary>
/// Gimmick that loads a shot curve by parsed type and level for ForceCurve, and restricts the
/// putter.
/// </summary>
public class ForceCurveGimmick : GimmickBase
{
    public ForceCurveGimmick(GimmickInvoker invoker, string level, string type)
    {
        this.invoker = invoker;
        // Both parses throw on unparsable text, so the constructor fails.
        int curveLevel = int.Parse(level);
        ShotCurveTypeEnum curveType = (ShotCurveTypeEnum)System.Enum.Parse(typeof(ShotCurveTypeEnum), type);
        curveData = MasterDataManager.Instance.Get<ShotCurveTable>().FindByCurveTypeLevel(curveType, curveLevel);
    }

    public override bool IsRestrictPutter { get { return true; } }
}
