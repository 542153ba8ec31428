/*
 * Gimmick that, at shot preparation, draws a gimmick from lottery 200 and sends its code through
 * the controller.
 */
using Eagle.Gimmick;

public class ObstructionGimmick : GimmickBase
{
    public ObstructionGimmick(GimmickInvoker invoker)
    {
        this.invoker = invoker;
    }

    public override void OnPreparePlayerShot()
    {
        GIMMICK_LOTTERY_DATA to = MasterDataManager.Instance.Get<GimmickLotteryTable>().Get(200);
        GIMMICK_DATA movingGimmickData = to.Draw();
        controller.SendGimmick(movingGimmickData.code);
    }
}
