/*
 * Shows the event's member ranking. Start leaves for the main menu unless an event has started.
 * Otherwise it loads the header and chat UI and fetches the rankings for the event's first point
 * type. Then it builds one sorted, ranked label per member and closes the loading screen.
 */
using System;
using System.Collections.Generic;
using IxreLix.Network;
using Solleren.IteratorTasks;
using Eagle;
using UnityEngine;

public class EventRankingHUD : Eagle.UI.UIBehaviour
{
    [SerializeField]
    private GameObject memberLabelPrefab;

    [SerializeField]
    private UITable memberListTable;

    // for request
    private EVENT_DATA currentEvent;
    private TOURNAMENT_POINT_TYPE pointType;

    // for request result
    private List<EventScoreInfo> scoreInfoList;
    
    private void Start()
    {
        currentEvent = EventTable.CurrentEvent;
        // Unlike the event screen, this one needs started events, because only then are there
        // rankings to request.
        if (currentEvent == null || !currentEvent.IsStarted)
        {
            SceneSelector.CloseNowLoading();
            SceneSelector.LoadMainMenu();
            return;
        }

        var pointTypes = EventRewardTable.GetPointTypeList(currentEvent.code);
        pointType = pointTypes[0];

        var uiRoot = GetComponentInChildren<UICamera>().transform;
        LoadChildUI(uiRoot, "UIs/HeaderUI/Header UI");
        LoadChildUI(uiRoot, GuildChatUI.chatUIPath);

        SetEventMemberLabel(() =>
        {
            UpdateMemberListTable();
            SceneSelector.CloseNowLoading();
        });
    }

    void OnPressReturnButton()
    {
        SceneSelector.LoadEvent();
    }

    private void UpdateMemberListTable()
    {
        if (scoreInfoList == null)
        {
            return;
        }
        
        var infoList = new List<EventMemberLabel.MemberLabelInfo>();
        foreach (var info in scoreInfoList)
        {
            // Entries with CharacterId 0 are dropped before sorting and ranking.
            if (info.CharacterId == 0)
            {
                continue;
            }
            var labelInfo = new EventMemberLabel.MemberLabelInfo();
            labelInfo.characterId = info.CharacterId;
            labelInfo.name = info.Name;
            labelInfo.score = info.Value;
            infoList.Add(labelInfo);
        }
        
        // Sorts by score, highest first.
        infoList.Sort((x, y) => y.score - x.score);
        
        // Tied scores share a rank, and the next distinct score takes its position number. For
        // example, scores 100, 100, 80 get ranks 1, 1, 3.
        var rank = 1;
        for (var i = 0; i < infoList.Count; i++)
        {
            var info = infoList[i];
            if (i > 0)
            {
                var prevInfo = infoList[i - 1];
                if (prevInfo.score != info.score)
                {
                    rank = i + 1;
                }
            }
            // The first row counts as even; this picks the alternating background in SetInfo.
            var isEven = (i % 2) == 0;
            var isLast = (i + 1) == infoList.Count;
            var label = (NGUITools.AddChild(memberListTable.gameObject, memberLabelPrefab))
                .GetComponent<EventMemberLabel>();
            label.SetInfo(info, rank, isEven, isLast);
        }
        
        // Makes the table lay out the new children on its next update instead of right away.
        memberListTable.repositionNow = true;
    }

    private void SetEventMemberLabel(Action onComplete)
    {
        var webApiManager = WebAPIManager.GetInstance();
        var webApi = webApiManager.WebAPI;
        var apiClient = webApi.Interface;
        var characterId = webApiManager.CharacterInfo.Id;

        var task = apiClient.ListTournamentRankingsAsync(characterId, currentEvent.code, (int)pointType)
            .OnComplete(t =>
            {
                if (t.IsCompleted)
                {
                    scoreInfoList = t.Result.Rankings;
                }
            });

        // The callback runs when the task finishes, whatever its outcome. On failure scoreInfoList
        // stays null and the table stays empty. The retry callback sends the whole request again
        // with the same continuation.
        webApi.StartTask(
            task.OnComplete(t =>
            {
                if (onComplete != null)
                {
                    onComplete();
                }
            }), () => SetEventMemberLabel(onComplete));
    }
}
