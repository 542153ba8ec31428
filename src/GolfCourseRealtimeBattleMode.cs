/*
 * Drives a live multiplayer battle over Photon, where each hole's settings come from the shared
 * room rather than from the local player. After a hole, FinishHole advances the shared state to
 * the next hole using the room's play record. When no hole remains, only the master client ranks
 * every player and reports the final result to the server instead. SavePlayRecord and
 * FinishRealtimeBattle each send one web request; if the server's answer says the session has
 * ended, the player leaves the room.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Eagle.Realtime;
using IxreLix.Network;

public class GolfCourseRealtimeBattleMode : GolfCourseGameMode
{
    public override void StartHole(System.Action onFinished)
    {
        GoogleAnalytics.Instance.TrackEvent("GolfPlay", "RealtimeBattle", characterHoleInfo.GetHoleData().code.ToString(), 0);
        // Called without a null check, so callers must pass a callback.
        onFinished();
    }

    public override void FinishHole()
    {
        var characterHoleInfo = this.controller.CharacterHoleInfo;
        var nextHoleCode = characterHoleInfo.GetNextHoleCode();
        if (nextHoleCode.HasValue)
        {
            // The index is advanced first and the room record is fetched with index + 1, e.g.
            // moving from index 0 to 1 reads record 2.
            characterHoleInfo.CurrentHoleSetIndex++;
            var playRecord = RealtimeManager.Instance.Room.GetPlayRecord(characterHoleInfo.CurrentHoleSetIndex + 1);
            // This hole's score, strokes and points are added to the running totals, and the next
            // hole's cup position and wind come from the shared room record, not from local
            // choice.
            characterHoleInfo.PlayerTotalScore += this.scorerer.Score;
            characterHoleInfo.TotalStrokeCount += this.scorerer.StrokeCount;
            characterHoleInfo.TotalPlayPoints += this.scorerer.PlayPoints;
            characterHoleInfo.GreenType = playRecord.CupPosition;
            characterHoleInfo.WindAngle = playRecord.WindDirection;
            characterHoleInfo.WindVelocity = playRecord.WindForce;
            characterHoleInfo.PlayRecordInfo = playRecord;
            characterHoleInfo.MasterHoleCode = nextHoleCode.Value;

            // ここに到達した時点で全員がホール終了している状態.
            if (PhotonNetwork.isMasterClient)
            {
                // Only the master publishes the new index and marks the hole finished in the room;
                // every client then sets its own state to NextHole and flushes it with
                // SendOutgoingCommands instead of waiting for the next send cycle.
                RealtimeManager.Instance.Room.CurrentHoleSetIndex = characterHoleInfo.CurrentHoleSetIndex;
                RealtimeManager.Instance.Room.FinishHole();
            }
            PhotonNetwork.player.SetPlayerStateProperty(PlayerState.NextHole);
            PhotonNetwork.SendOutgoingCommands();
        }
        else if (PhotonNetwork.isMasterClient)
        {
            // On the last hole, non-master clients do nothing here; the master alone reports the
            // battle end.
            FinishRealtimeBattle();
        }
    }

    public override void SavePlayRecord()
    {
        var webAPIManager = WebAPIManager.GetInstance();
        var webAPI = webAPIManager.WebAPI;
        var api = webAPI.Interface;

        var characterId = webAPIManager.CharacterInfo.Id;
        var holeRecord = this.scorerer.GetHoleRecord();
        var playRecord = holeRecord.PlayRecord(characterHoleInfo);
        var strokeCount = scorerer.StrokeCount;
        var score = scorerer.Score;
        var playPoints = scorerer.PlayPoints;
        var holeSetCode = this.characterHoleInfo.HoleSetCode;
        // The hole change count is always sent as 0.
        int holeChangeCount = 0;
        if (this.controller.HoleRingRoot != null)
        {
            this.controller.HoleRingRoot.HitNum ();
        }

        var task = api.SaveRealtimeBattlePlayRecordAsync(
            RealtimeManager.Instance.Room.Name,
            RealtimeManager.Instance.Room.DisplayName,
            RealtimeManager.Instance.Room.CreatorCharacterId,
            RealtimeManager.Instance.Room.RoomStateForBigQuery,
            this.characterHoleInfo.ReplayBattleId,
            characterId,
            holeSetCode,
            this.characterHoleInfo.MasterHoleCode,
            playRecord,
            strokeCount,
            score,
            playPoints,
            holeChangeCount)
            .OnComplete(t =>
        {
            // サーバ側でセッションが切れていた場合は退室のみを行う
            if (t.IsCompleted && t.Result.InSession.HasValue && !t.Result.InSession.Value)
            {
                RealtimeManager.Instance.Expel ();
            }
        });
        webAPI.StartTask(task, SavePlayRecord, true);
    }

    private void FinishRealtimeBattle()
    {
        var webAPIManager = WebAPIManager.GetInstance();
        var webAPI = webAPIManager.WebAPI;
        var api = webAPI.Interface;

        var characterId = webAPIManager.CharacterInfo.Id;

        PhotonPlayer[] players = PhotonNetwork.playerList;
        // Five parallel lists with four slots each, one slot per rank position, holding character
        // id, user id, strokes, play points and score.
        var rank1Info = new List<int>() { 0, 0, 0, 0 };
        var rank2Info = new List<int>() { 0, 0, 0, 0 };
        var rank3Info = new List<int>() { 0, 0, 0, 0 };
        var rank4Info = new List<int>() { 0, 0, 0, 0 };
        var rank5Info = new List<int>() { 0, 0, 0, 0 };

        var playerList = new List<RealtimePlayer>();
        foreach (PhotonPlayer player in players)
        {
            playerList.Add(new RealtimePlayer(player));
        }

        // ランキング計算.
        var rankedList = playerList.OrderBy(p => p.StrokeCount).ThenByDescending(p => p.PlayPoints);
        int rank = 0;
        foreach (var player in rankedList)
        {
            rank1Info[rank] = player.CharacterId;
            rank2Info[rank] = player.UserId;
            rank3Info[rank] = player.StrokeCount;
            rank4Info[rank] = player.PlayPoints;
            rank5Info[rank] = player.Score;
            // Rank is 1-based, so slot index equals Rank - 1 and the first player in order gets
            // Rank 1.
            player.Rank = ++rank;
        }

        // Slots are sent grouped as character ids, stroke counts, play points, scores and then
        // user ids.
        var task = api.FinishRealtimeBattleAsync(RealtimeManager.Instance.Room.Name,
            RealtimeManager.Instance.Room.DisplayName,
            RealtimeManager.Instance.Room.CreatorCharacterId,
            RealtimeManager.Instance.Room.RoomStateForBigQuery,
            this.characterHoleInfo.ReplayBattleId,
            characterId,
            rank1Info[0], rank1Info[1], rank1Info[2], rank1Info[3],
            rank3Info[0], rank3Info[1], rank3Info[2], rank3Info[3],
            rank4Info[0], rank4Info[1], rank4Info[2], rank4Info[3],
            rank5Info[0], rank5Info[1], rank5Info[2], rank5Info[3],
            rank2Info[0], rank2Info[1], rank2Info[2], rank2Info[3])
            .OnComplete(t =>
        {
            if (t.IsCompleted)
            {
                // リトライ中にルーム退室条件を満たした.
                if (t.Result.InSession.HasValue && !t.Result.InSession.Value)
                {
                    RealtimeManager.Instance.Expel();
                    return;
                }

                // 報酬情報の反映.
                var rewardsList = new List<string>[]
                    {
                        t.Result.FirstRewards,
                        t.Result.SecondRewards,
                        t.Result.ThirdRewards,
                        t.Result.FourthRewards
                    };

                // rankedList is a deferred query, so this sorts the same RealtimePlayer objects
                // again; they already carry the Rank set above, and each takes the reward list at
                // Rank - 1.
                foreach (var player in rankedList)
                {
                    player.Rewards = rewardsList[player.Rank - 1];
                }

                var room = RealtimeManager.Instance.Room;
                // Finishメッセージを送信した後Leaveする.
                room.FinishRealtimeBattle();
            }
        });
        webAPI.StartTask(task, FinishRealtimeBattle, true);
    }
}
