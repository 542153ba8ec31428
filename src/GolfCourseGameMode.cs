/*
 * Chooses the per-mode hole flow for a golf course and plays the result scene shared by
 * replay-based battles. CreateInstance checks the game-mode flags one after another with separate
 * ifs, so if several are set the last matching check (realtime battle) wins. It then binds the
 * controller that every subclass reaches through the protected properties. Subclasses supply
 * StartHole, FinishHole and SavePlayRecord. PlayReplayBattleResultPerformance is shared: it reads
 * the finished totals, poses both players at the course's result point, sets the camera and spawns
 * the result effect.
 */
using UnityEngine;
using IxreLix.Network;

public abstract class GolfCourseGameMode
{
    /// <summary>
    /// Assigned once in CreateInstance, after the mode object is built; the private setter keeps
    /// subclasses from replacing it.
    /// </summary>
    protected GolfCourseController controller { get; private set; }
    /// <summary>
    /// Read through the controller on every access rather than cached, so it always reflects the
    /// CharacterHoleInfo the controller holds at that moment.
    /// </summary>
    protected CharacterHoleInfo characterHoleInfo { get { return this.controller.CharacterHoleInfo; } }
    protected Scorerer scorerer { get { return GolfEngine.Scorerer; } }

    public static GolfCourseGameMode CreateInstance(GolfCourseController golfCourseController)
    {
        GolfCourseGameMode mode = null;
        if (Eagle.GameMode.IsSinglePlay) { mode = new GolfCourseSinglePlayMode(); }
        if (Eagle.GameMode.IsReplayBattle)
        {
            mode = new GolfCourseReplayBattleMode();
        }
        if (Eagle.GameMode.IsTrialStage)
        {
            mode = new GolfCourseTrialStageMode();
        }
        if (Eagle.GameMode.IsNightmare)
        {
            mode = new GolfCourseNightmareMode();
        }
        if (Eagle.GameMode.IsRealtimeBattle)
        {
            mode = new GolfCourseRealtimeBattleMode();
        }

        mode.controller = golfCourseController;
        return mode;
    }

    public abstract void StartHole(System.Action onFinished);
    public abstract void FinishHole();
    public abstract void SavePlayRecord();

    /// <summary>
    /// ベストオーダーの結果を再生する.
    /// </summary>
    /// <param name="effectParent">massageエフェクトを生成する親オブジェクト</param>
    public void PlayReplayBattleResultPerformance(Transform effectParent)
    {
        // Trial stages build the totals from the stored play record plus the current hole record,
        // while the other modes read totals that HoleResultInfo has already aggregated.
        HoleResultInfo.TotalData totalData;
        if (Eagle.GameMode.IsTrialStage)
        {
            totalData = this.controller.CharacterHoleInfo.PlayRecordInfo.ToTotalData(this.scorerer.GetHoleRecord());
        }
        else
        {
            // 通常のリプレイバトルでは一打毎に記録するのではなく複数ホール分まとめて記録しているので
            // この時点でリプレイ再生の結果が分かる
            totalData = HoleResultInfo.Total();
        }

        AnimationStateID resultAnimationStateID = AvatarAnimation.GetBattleResultAnimationStateID(totalData);
        AnimationStateID replayAnimationStateID;
        // The replay opponent gets the mirrored pose: when the local result is Win the replay
        // shows Lose, any other non-draw result gives the replay Win, and a draw is Draw for both.
        bool isDraw = (resultAnimationStateID == AnimationStateID.Draw);
        if (isDraw)
        {
            replayAnimationStateID = AnimationStateID.Draw;
        }
        else
        {
            replayAnimationStateID = ((resultAnimationStateID == AnimationStateID.Win) ? AnimationStateID.Lose : AnimationStateID.Win);
        }

        foreach (var player in this.controller.PlayerList)
        {
            // The replay player stands 0.75 units left of the result point and the live player
            // 0.75 units right; on a draw both face straight ahead, otherwise the replay turns 25
            // degrees and the live player 20 degrees about Y.
            Vector3 offset = (player.IsReplay) ? new Vector3(-0.75f, 0, 0) : new Vector3(0.75f, 0, 0);
            Vector3 angleOffset = (player.IsReplay) ? (isDraw) ? Vector3.zero : new Vector3(0, 25f, 0) : (isDraw) ? Vector3.zero : new Vector3(0, 20f, 0);

            player.Model.BaseModel.transform.position = this.controller.GolfCourse.resultDirect.transform.position + offset;
            // eulerAngles is world rotation, so the turn is absolute and does not depend on how
            // the result point is rotated.
            player.Model.BaseModel.transform.eulerAngles = angleOffset;
            player.SetAvatarVisible(true);
            // Club and height grid are hidden so only the avatars appear in the result pose.
            player.SetGolfClubVisible(false);
            player.SetHeightGridVisible(false);

            AnimationStateID stateID = (player.IsReplay) ? replayAnimationStateID : resultAnimationStateID;
            player.Avatar.SendMessage("SetMotionBattleResult", stateID);
        }

        this.controller.CameraRoot.SetReplayBattleResultMode(isDraw, this.controller.GolfCourse.resultDirect.position);

        // エフェクト再生
        GolfCourseResultID effectID = this.controller.ResultEffect.ConvertStateID(resultAnimationStateID);
        this.controller.ResultEffect.CreateEffect(effectID, effectParent);
    }
}
