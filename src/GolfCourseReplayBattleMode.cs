/*
 * Replay battle flow, where the player plays each hole against a stored record. StartHole logs
 * analytics and lets CharacterHoleInfo decide the hole before calling back, and FinishHole uploads
 * this hole's play record. Once the upload completes, the code shows the result HUD and applies
 * updated character and reward data. It then either adds to the totals and moves to the next hole
 * or, after the last hole, increases the replay battle data count.
 */
using UnityEngine;
using IxreLix.Network;

public class GolfCourseReplayBattleMode : GolfCourseGameMode
{
    public override void StartHole(System.Action onFinished)
    {
        GoogleAnalytics.Instance.TrackEvent("GolfPlay", "ReplayBattle", characterHoleInfo.GetHoleData().code.ToString(), 0);
        this.characterHoleInfo.DecideReplayBattleHole(onFinished);
    }

    public override void FinishHole()
    {
		SaveReplayData();
    }

    private void SaveReplayData()
    {
        var webAPIManager = WebAPIManager.GetInstance();
        var webAPI = webAPIManager.WebAPI;
        var api = webAPI.Interface;

        var characterId = webAPIManager.UserInfo.SelectedCharacterId;
        var holeRecord = scorerer.GetHoleRecord();
        var playRecord = holeRecord.PlayRecord(characterHoleInfo);

        var task = api.SaveHolePlayRecordAsync(
            this.characterHoleInfo.ReplayBattleId,
            this.characterHoleInfo.MasterHoleCode,
            characterId,
            playRecord
        ).OnComplete(t =>
        {
            if (t.IsCompleted)
            {
                // Honor is updated from this hole's score before the next hole is looked up and
                // the result is shown.
                characterHoleInfo.UpdateHonorCharacterId(this.controller.PlayerList, scorerer.GetHoleScore());

                var nextHoleCode = characterHoleInfo.GetNextHoleCode();
                // A null next code tells the HUD that this was the final hole.
                ShowReplayBattleResult(nextHoleCode, holeRecord);

                // The before values are captured before CharacterInfo is replaced; if the server
                // sends no new info, before and after are the same object and the rank result
                // shows no change.
                var beforeCharacterInfo = webAPIManager.CharacterInfo;
                var afterCharacterInfo = beforeCharacterInfo;
                if (t.Result.CharacterInfo != null)
                {
                    afterCharacterInfo = t.Result.CharacterInfo;
                    webAPIManager.CharacterInfo = t.Result.CharacterInfo;
                    webAPIManager.CharacterInfo.SaveLastRankPoints();
                }

                if (t.Result.RewardInfo != null)
                {
                    // Unlocked holes and the rank change are applied only when the server returns
                    // reward info.
                    CharacterHoleInfo.AddUnlockedHoleIds(t.Result.RewardInfo.UnlockedHoleIds);
                    var rankInfo = new ReplayBattleRankResult.ResultInfo
                    {
                        beforeRank = beforeCharacterInfo.Rank,
                        beforePoints = beforeCharacterInfo.RankPoints,
                        afterRank = afterCharacterInfo.Rank,
                        afterPoints = afterCharacterInfo.RankPoints
                    };
                    this.controller.GolfCourseHUD.SetReplayBattleRewardInfo(t.Result.RewardInfo, rankInfo);
                }

                // Totals grow only while a next hole exists, and the enemy's score for the hole is
                // added alongside the player's; after the last hole only the data count changes.
                if (nextHoleCode.HasValue)
                {
                    characterHoleInfo.PlayerTotalScore += scorerer.GetHoleScore();
                    characterHoleInfo.TotalStrokeCount += scorerer.StrokeCount;
                    characterHoleInfo.EnemyTotalScore += characterHoleInfo.GetEnemyScore();
                    characterHoleInfo.TotalPlayPoints += scorerer.PlayPoints;
                    characterHoleInfo.MasterHoleCode = nextHoleCode.Value;
                    characterHoleInfo.CurrentHoleSetIndex++;
                }
                else
                {
                    webAPIManager.replayBattleDataCount++;
                }

                GooglePlayGameServices.UpdateAll();
            }
        }
        );
        webAPI.StartTask(task, SaveReplayData, true);
    }

    public override void SavePlayRecord() { }

    private void ShowReplayBattleResult(int? nextHoleCode, HoleRecord holeRecord)
    {
        this.controller.GolfCourseHUD.ShowReplayBattleResultUI(holeRecord, nextHoleCode == null);
    }
}
