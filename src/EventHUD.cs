/*
 * Runs the event screen: the event image, calendar text, score and goal, rank, reward items and
 * buttons. Start loads the header and chat UI, then calls Reload. Reload picks the current event,
 * loads its image, starts a half-second button refresh, and fetches the scores. Only after that
 * fetch does it fill the labels and close the loading screen. Reload runs again one second after
 * the event's next period boundary, clearing cached scores and the repeating refresh first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxreLix.Network;
using Solleren.IteratorTasks;
using Eagle;
using UnityEngine;

public class EventHUD : Eagle.UI.UIBehaviour
{
    [SerializeField]
    GameObject noticeWebPanelPrefab;
    [SerializeField]
    private UILabel dayCalendarLabel;

    [SerializeField]
    private UITexture eventImage;

    [SerializeField]
    private UILabel scoreCurrentLabel;

    [SerializeField]
    private UILabel myRankLabel;

    [SerializeField]
    private UILabel scoreGoalLabel;

    [SerializeField]
    private GameObject battleStartButton;

    [SerializeField]
    private GameObject teamRankingButton;

    [SerializeField]
    private List<EventRewardItemView> eventRewardItemViews = new List<EventRewardItemView>();

    [SerializeField]
    private GameObject noRankObject;

    [SerializeField]
    private GameObject rankObject;

    [SerializeField]
    private EventRewardItemView eventRewardItemView;

    private EVENT_DATA currentEvent;

    private EventScoreInfo scoreInfo;

    /// <summary>
    /// Score used for TEAM competition rewards, set from the tournament rankings response; null
    /// until that response arrives.
    /// </summary>
    private int? teamScoreValue;

    private TOURNAMENT_POINT_TYPE pointType;
    
    private bool hasTeamCompetitionReward;

    /// <summary>
    /// Own ranking entry from the ranking request; myRank reads it as 0 when absent, and 0 means
    /// unranked throughout.
    /// </summary>
    private RankingEntityInfo myRankInfo;

    private int myRank
    {
        get { return myRankInfo != null ? myRankInfo.Rank : 0; }
    }

    private static readonly string updateInfoMethod = "UpdateAvailableInfo";
    
    private COMPETITION_TYPE competitionType;

    private void Start()
    {
        var uiRoot = GetComponentInChildren<UICamera>().transform;
        LoadChildUI(uiRoot, "UIs/HeaderUI/Header UI");
        LoadChildUI(uiRoot, GuildChatUI.chatUIPath);

        Reload();
    }

    private void Reload()
    {
        scoreInfo = null;
        teamScoreValue = null;
        // Stops the half-second refresh from a previous run before a new one is started below.
        CancelInvoke(updateInfoMethod);
        
        currentEvent = EventTable.CurrentEvent;

        if (currentEvent == null)
        {
            SceneSelector.CloseNowLoading();
            SceneSelector.LoadMainMenu();
            return;
        }

        var pointTypes = EventRewardTable.GetPointTypeList(currentEvent.code);
        // Only the first point type and competition type are used, so both lists must be
        // non-empty.
        pointType = pointTypes[0];
        
        var competitionTypes = EventRewardTable.GetCompetitionTypeList(currentEvent.code);
        competitionType = competitionTypes[0];
        hasTeamCompetitionReward = EventRewardTable.HasTeamCompetitionType(currentEvent.code, competitionType);

        // The rest of the setup waits for the image. Labels are filled only after the scores are
        // fetched, so they never show stale values from a previous run.
        ImageLoader.LoadImageToTexture(currentEvent.EventImage, eventImage, () =>
        {
            InvokeRepeating(updateInfoMethod, 0.0f, 0.5f);
            SetEventScore(() =>
            {
                SetEventCalender();
                SetScoreCountLabel();
                SetEventRewardItems();
                SetEventRankingRewardItem();
                SceneSelector.CloseNowLoading();

                var nextPeriodSeconds = currentEvent.GetNextPeriodSeconds();
                // For example, 120 seconds to the next period schedules Reload in 121 seconds.
                if (nextPeriodSeconds > 0)
                {
                    Invoke("Reload", nextPeriodSeconds + 1);
                }
            });
        });
    }

    /// <summary>
    /// Chooses the cached value by competition type. Before the event starts, or when the data is
    /// missing, both caches are empty and the result is 0.
    /// </summary>
    private int GetCurrentScore(COMPETITION_TYPE type)
    {
        if (type == COMPETITION_TYPE.INDIVIDUAL && scoreInfo != null)
        {
            return scoreInfo.Value;
        }

        if (type == COMPETITION_TYPE.TEAM && teamScoreValue.HasValue)
        {
            return teamScoreValue.Value;
        }

        return 0;
    }

    private void SetEventRewardItems()
    {
        // Rewards are shown in ascending point order, one per view by index. Views beyond the
        // reward count keep their old content, and null views are skipped.
        var eventRewards = EventRewardTable.GetEventRewards(currentEvent.code, pointType)
            .OrderBy(r => r.point_value)
            .ToList();
        for (var i = 0; i < eventRewardItemViews.Count; i++)
        {
            var itemView = eventRewardItemViews[i];
            if (itemView == null || i >= eventRewards.Count)
            {
                continue;
            }
            var reward = eventRewards[i];
            // Each reward is compared with the score of its own competition type, so individual
            // and team rewards can sit side by side.
            var score = GetCurrentScore(reward.competition_type);
            itemView.SetReward(reward.master_reward_name, reward.point_value, score);
        }
    }

    /// <summary>
    /// Called every half second so the buttons follow the event's session and score-visibility
    /// state without a reload.
    /// </summary>
    private void UpdateAvailableInfo()
    {
        teamRankingButton.SetActive(hasTeamCompetitionReward && currentEvent.IsShowScore);
        battleStartButton.SetActive(currentEvent.IsInSession);
    }

    private void SetEventCalender()
    {
        dayCalendarLabel.text = currentEvent.EventCalenderText;
    }

    private void SetScoreCountLabel()
    {
        // The dashes stay when the event has no rewards. The current score and rank stay dashed
        // when scores are hidden, and the rank also stays dashed when the player is unranked.
        scoreCurrentLabel.text = "－";
        scoreGoalLabel.text = "－";
        myRankLabel.text = "－";

        var lastReward = EventRewardTable.GetLastReward(currentEvent.code, pointType);
        if (lastReward == null)
        {
            return;
        }

        scoreGoalLabel.text = lastReward.point_value.ToString();
        if (currentEvent.IsShowScore)
        {
            scoreCurrentLabel.text = GetCurrentScore(lastReward.competition_type).ToString();
            if (myRank > 0)
            {
                myRankLabel.text = myRank.ToString();
            }
        }
    }

    private void SetEventRankingRewardItem()
    {
        // Takes the first reward whose upperRank is at most myRank and whose lowerRank is at least
        // myRank. For example, upperRank 4 and lowerRank 10 match a rank of 7.
        var reward =
            currentEvent.RankingRewards.Where(
                    r => (r.lowerRank >= myRank && !(myRank < r.upperRank)))
                .FirstOrDefault();

        if (myRank == 0 || reward == null)
        {
            noRankObject.SetActive(true);
            rankObject.SetActive(false);
        }
        else
        {
            noRankObject.SetActive(false);
            rankObject.SetActive(true);
            eventRewardItemView.SetReward(reward.masterRewardName);
        }
    }

    private void LoadReplayCourseSelect()
    {
        SceneSelector.LoadReplayHoleSetSelect();
    }

    private void OnDetailButton()
    {
        // The web panel is created under the 2D UI camera and drawn with that camera, then loaded
        // with the event page URL.
        var uiCamera = Find2DUiCamera(false);
        var panel = LoadChildUIFromPrefab(uiCamera, noticeWebPanelPrefab).GetComponent<NoticeWebPanel>();
        panel.SetupWebView(uiCamera.GetComponent<Camera>(), false);
        panel.LoadURL(UrlManager.GetWebViewUrl("EVENT"));
    }

    private void OnTeamRankingButton()
    {
        SceneSelector.LoadEventRankingScene();
    }

    private void OnCloseButton()
    {
        gameObject.SetActive(false);
    }

    private void SetEventScore(Action onComplete)
    {
        // Before the start there is nothing to fetch, so the callback runs at once and both score
        // caches stay empty.
        if (!currentEvent.IsStarted)
        {
            if (onComplete != null)
            {
                onComplete();
            }
            return;
        }

        var webApiManager = WebAPIManager.GetInstance();
        var webApi = webApiManager.WebAPI;
        var apiClient = webApi.Interface;
        var characterId = webApiManager.CharacterInfo.Id;

        // The response supplies both the player's record for the chosen point type and the value
        // stored as the team score.
        var pointTask = apiClient.ListTournamentRankingsAsync(characterId, currentEvent.code, (int)pointType)
            .OnComplete(t =>
            {
                if (t.IsCompleted)
                {
                    scoreInfo = t.Result.MyRecords.FirstOrDefault(record => record.PointType == (int)pointType);
                    teamScoreValue = t.Result.Points;
                }
            });

        var competitionTypes = EventRewardTable.GetCompetitionTypeList(currentEvent.code);
        competitionType = competitionTypes[0];
        
        var rankingTask = apiClient.ListRankingAsync(webApiManager.CharacterInfo.Id, (int)RANKING_ORDERING.TOURNAMENT_POINT, (int)competitionType, 0)
            .OnComplete(t =>
            {
                if (t.IsCompleted)
                {
                    myRankInfo = t.Result.MyRank;
                }
            });
        
        
        // The rank request runs after the points request. The final callback does not check
        // t.IsCompleted, so it fills the HUD with whatever values were cached. The retry callback
        // repeats both requests with the same continuation.
        webApi.StartTask(
            pointTask
            .ContinueWithTask(() => rankingTask)
            .OnComplete(t =>
            {
                if (onComplete != null)
                {
                    onComplete();
                }
            }), () => SetEventScore(onComplete));
    }
}
