/*
 * Single play flow on a course without opponents. StartHole logs analytics and defers to
 * CharacterHoleInfo.StartHole, while FinishHole sends strokes, play points and the play record to
 * the server together with the stored session string. On success it hands the HUD the character
 * state from before the hole and stores the new character info. It also judges whether the hole
 * set a new best, registers the unlock data and the result, drops the session, and opens the
 * result dialog.
 */
using UnityEngine;
using IxreLix.Network;

public class GolfCourseSinglePlayMode : GolfCourseGameMode
{
    public override void StartHole(System.Action onFinished)
    {
        GoogleAnalytics.Instance.TrackEvent("GolfPlay", "Single", characterHoleInfo.GetHoleData().code.ToString(), 0);
        this.characterHoleInfo.StartHole(onFinished);
    }

    public override void FinishHole()
    {
        var webAPIManager = WebAPIManager.GetInstance();
        var webAPI = webAPIManager.WebAPI;
        var api = webAPI.Interface;

        var characterId = webAPIManager.UserInfo.SelectedCharacterId;
        var holeRecord = this.scorerer.GetHoleRecord();
        var strokeCount = holeRecord.StrokeCount;
        var playPoints = holeRecord.GetPlayPoints();
        // The session string comes from the shared store and is unregistered only after a
        // successful finish.
        var session = Eagle.SharedObjectManager.Get(CharacterHoleInfo.sharedKeySession) as string;
        var playRecord = holeRecord.PlayRecord(characterHoleInfo);

        var task = api.FinishHoleAsync(characterId, session, strokeCount, playPoints, playRecord).OnComplete(t =>
        {
            if (t.IsCompleted)
            {
                // These values are read before CharacterInfo is replaced below, so the HUD
                // receives the pre-hole level, experience and storage.
                var beforeCharacterInfo = WebAPIManager.GetInstance().CharacterInfo;
                var levelBeforeFinish = beforeCharacterInfo.Level;
                var beforeCharacterHoleInfo = CharacterHoleInfo.GetUnlockedHoleInfo(characterHoleInfo.MasterHoleCode);
                this.controller.GolfCourseHUD.SetBeforeCharacterInfo(
                    beforeCharacterInfo.Level,
                    beforeCharacterInfo.Experience,
                    beforeCharacterInfo.MaxStorage,
                    holeRecord,
                    beforeCharacterHoleInfo.StrokeRecord);

                WebAPIManager.GetInstance().CharacterInfo = t.Result.CharacterInfo;
                WebAPIManager.GetInstance().UserInfo.FinishHole(t.Result);

                // ホール記録の更新判定
                var isNewStrokeRecord = false;
                var isNewPlayPointsRecord = false;
                // Fewer strokes or more play points beat the stored best, and a missing record
                // always counts as new; e.g. a stored 5 strokes against 4 now is a new stroke
                // record, while 5 again is not.
                if (beforeCharacterHoleInfo.StrokeRecord == null || beforeCharacterHoleInfo.StrokeRecord.Value > strokeCount)
                {
                    beforeCharacterHoleInfo.StrokeRecord = strokeCount;
                    isNewStrokeRecord = true;
                }
                if (beforeCharacterHoleInfo.PlayPointsRecord == null || beforeCharacterHoleInfo.PlayPointsRecord.Value < playPoints)
                {
                    beforeCharacterHoleInfo.PlayPointsRecord = playPoints;
                    isNewPlayPointsRecord = true;
                }

                this.controller.GolfCourseHUD.SetNewRecordJudgementInfo(isNewStrokeRecord, isNewPlayPointsRecord);

                if (t.Result.NextCharacterHoleInfo != null)
                {
                    CharacterHoleInfo.AddUnlockedHoleInfo(t.Result.NextCharacterHoleInfo);
                }
                CharacterHoleInfo.AddUnlockedHoleIds(t.Result.UnlockedHoleIds);

                // Mp is recomputed from the equipment only when the level went up.
                if (levelBeforeFinish < t.Result.CharacterInfo.Level)
                {
                    var calcurator = new EquipmentAttributeCalculator();
                    calcurator.UpdateAttributes(WebAPIManager.GetInstance().CharacterEquipmentInfo);
                    WebAPIManager.GetInstance().CharacterInfo.PrefsMp = calcurator.Mp;
                }

                // The server result is registered for later screens, and the session key is
                // removed.
                Eagle.SharedObjectManager.Register(t.Result);
                Eagle.SharedObjectManager.Unregister(CharacterHoleInfo.sharedKeySession);

                GooglePlayGameServices.UpdateAll();

                this.controller.GolfCourseHUD.ShowResultDialog();
            }
        });

        webAPI.StartTask(task, FinishHole, true);
    }

    public override void SavePlayRecord() { }
}
