/// <summary>
/// Gimmick that switches the player's golf ball to the stored kind, 1, whenever shot preparation
/// runs.
/// </summary>
public class BallChangeGimmick : GimmickBase
{
    private int ballKind = 1;
    public BallChangeGimmick(GimmickInvoker invoker)
    {
        this.invoker = invoker;
    }

    public override void OnPreparePlayerShot()
    {
        Player.GolfBall.ChangeBall(ballKind);
    }
}
