/*
 * Drives the realtime room screen: member cards, start button, hole-set selection and the
 * post-match result sequence. OnEnter stores one member list and passes it to the card root and to
 * a separately instantiated avatar list; each member enter or exit goes through
 * OnUpdatedPlayerList so both views refresh from that list. For results, OnEnterAsResult shows a
 * cover, plays the avatar result animation, then fills and shows the rank and reward panels after
 * configured delays. Once the rewards finish, a tap on the cover hides the result, clears the
 * avatars and raises OnReloadMember.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Eagle;
using Eagle.Realtime;
using Eagle.UI;

public class RealtimeRoomHUD : UIBehaviour
{
    [SerializeField] private RealtimeRoomMemberCardRoot memberCards = null;
    [SerializeField] private GameObject avatarListPrefab;
    [SerializeField] private GameObject startButton;
    [SerializeField] private GameObject startButtonDisable;
    [SerializeField] private GameObject startAnimationPanel;
    [SerializeField] private RealtimeRewardRoot rewardPanel;
    [SerializeField] private RealtimeResultRankRoot rankPanel;
    [SerializeField] private GameObject onceMorePanel;
    [SerializeField] private GameObject blackPanel;
    [SerializeField, Tooltip("3Dのアニメーションが終わってからランクを表示するまでの待ち")] private float waitForShowRank;
    [SerializeField, Tooltip("ランクを表示(tween)し始めてから報酬を表示するまでの待ち")] private float waitForShowReward;
    [SerializeField] private UILabel holesetLabel = null;
    [SerializeField] private HoleSelectPanel holeSelectPanel = null;
    [SerializeField] private GameObject holeSelectBalloon = null;
    [SerializeField] private UIButton screenCover = null;
    [SerializeField] private UILabel roomNameLabel;
    [SerializeField] private GameObject numberObj;

    public delegate void OnClickHandler();
    public delegate void OnReloadMemberHandler();

    private RealtimeRoomAvatarList avatarList;
    private HoleSelectButton selectedHoleSelectButton;
    /// <summary>
    /// Set by OnEnter; Ready, UpdateMember and ShowResult read it, so they need OnEnter to have run
    /// first.
    /// </summary>
    private IList<RealtimePlayer> memberList;

    /// <summary>
    /// Each handler starts as an empty delegate, so raising it with no subscribers does not throw.
    /// </summary>
    public System.Action<REALTIME_HOLE_SET_DATA> OnClickHoleSelectButton = delegate { };
    public event OnClickHandler OnClickStartButton = delegate { };
    public event OnClickHandler OnClickLeaveButton = delegate { };
    public event OnReloadMemberHandler OnReloadMember = delegate { };

    /// <summary>
    /// Starting needs at least two players in the list. Null slots are not counted.
    /// </summary>
    public bool Ready { get { return memberList.Count(p => p != null) > 1; } }

    private void Awake()
    {
        // Instantiated once without a parent; OnEnter and each later member update reuse this
        // instance.
        avatarList = ((GameObject)Instantiate(avatarListPrefab)).GetComponent<RealtimeRoomAvatarList>();
        this.UpdateRoomName();
    }

    public void LoadGuildChatWindow()
    {
        // The chat window is loaded under the transform of the UICamera found among this HUD's
        // children.
        Transform parentTransform = this.transform.GetComponentInChildren<UICamera>().transform;
        GuildChatUI guildChatUi = this.LoadChildUI(parentTransform, GuildChatUI.chatUIPath).GetComponent<GuildChatUI>();
        guildChatUi.SwitchRealtimeRoomMode();
    }
    
    public void UpdateRoomName()
    {
        // Instant rooms shift the name label down by 30 units and show numberObj; the shift is
        // relative, so it applies again on each call.
        if(RealtimeManager.Instance.IsInstant())
        {
            Vector3 vec = roomNameLabel.transform.localPosition;
            vec.y -= 30.0f;
            roomNameLabel.transform.localPosition = vec;
            numberObj.SetActive(true);
        }
        this.UpdateRoomName(RealtimeManager.Instance.Room.DisplayName);
    }

    public void UpdateRoomName(string roomName)
    {
        this.roomNameLabel.text = roomName;
    }

    public void EnableMasterUI(bool isResult = false)
    {
        // The start button is enabled only when Ready holds, at least two non-null players.
        switchStartButtonMode(this.Ready);
        this.holeSelectPanel.EnableButtons();
        this.holeSelectBalloon.SetActive(true);
        if(isResult)
        {
            onceMorePanel.SetActive(true);
        }
    }

    private void UpdateMember()
    {
        // Cards are reset first so slots of departed players don't keep old data; each non-null
        // player then fills the card at its list index.
        this.ClearLabel();
        this.memberList.Select((v, i) => new { Player = v, Index = i })
            .ToList()
            .ForEach(obj =>
                {
                    if(obj.Player == null) return;

                    this.memberCards.Add(obj.Player, obj.Index);
                });
        // Only the master client's start button follows readiness here; on other clients it is
        // left as it was.
        if(PhotonNetwork.isMasterClient) this.switchStartButtonMode(this.Ready);
    }

    private void switchStartButtonMode(bool enable)
    {
        this.startButton.SetActive(enable);
        this.startButtonDisable.SetActive(! enable);
        this.startAnimationPanel.SetActive(enable);
    }

    private void ShowResult()
    {
        // Each non-null player gets a rank and a reward entry at its list index, matching the card
        // and avatar slots.
        this.memberList.Select((v, i) => new { Player = v, Index = i })
            .ToList()
            .ForEach(obj =>
                {
                    if(obj.Player == null) return;

                    this.rewardPanel.Add(obj.Player, obj.Index);
                    this.rankPanel.Add(obj.Player, obj.Index);
                });
        StartCoroutine(ShowRewardPanel());
    }

    private IEnumerator ShowRewardPanel()
    {
        // Rank appears waitForShowRank seconds after the avatar animation, reward
        // waitForShowReward seconds after that. Example: 0.5 and 1.0 show the reward 1.5 seconds
        // in.
        yield return new WaitForSeconds(this.waitForShowRank);
        this.rankPanel.Show();
        yield return new WaitForSeconds(this.waitForShowReward);
        this.rewardPanel.Show();
    }

    private void ClearLabel()
    {
        this.memberCards.Clear();
    }

    public void OnEnter(IList<RealtimePlayer> memberList)
    {
        this.memberList = memberList;
        this.UpdateMember();
        this.avatarList.Init(memberList);
    }

    public void OnEnterAsResult(IList<RealtimePlayer> memberList)
    {
        // The cover stays active through the whole result sequence until OnFinishResult turns it
        // off.
        screenCover.gameObject.SetActive(true);
        this.OnEnter(memberList);
        blackPanel.SetActive(true);

        // ShowResult runs as the callback once the camera and podium animations report back.
        this.avatarList.PlayResultAnimation(this.ShowResult);
    }

    public void OnMemberEnter()
    {
        this.OnUpdatedPlayerList();
    }

    public void OnMemberExit(int playerId, string playerName)
    {
        // Result entries are dropped by player id before the cards and avatars refresh from the
        // current list.
        if(this.rewardPanel != null)
        {
            this.rewardPanel.Remove(playerId);
        }

        if(this.rankPanel != null)
        {
            this.rankPanel.Remove(playerId);
        }

        this.OnUpdatedPlayerList();
    }

    private void OnUpdatedPlayerList()
    {
        this.UpdateMember();
        this.avatarList.OnUpdatedPlayerList();
    }

    public void OnClickStart()
    {
        OnClickStartButton();
    }

    public void OnClickLeave()
    {
        OnClickLeaveButton();
    }

    public void OnClickHolesetSelect()
    {
        this.holeSelectPanel.gameObject.SetActive(!this.holeSelectPanel.gameObject.GetActive());
    }

    public void InitHoleSelectPanel(int realtimeHoleSetCode)
    {
        // The panel receives the delegate value as it is now, so handlers must be assigned to
        // OnClickHoleSelectButton before this call.
        this.holeSelectPanel.Init(realtimeHoleSetCode, OnClickHoleSelectButton);
        SetHolesetLabel(realtimeHoleSetCode);
    }

    public void OnHoleSetChanged(int realtimeHoleSetCode)
    {
        this.holeSelectPanel.UpdatedSelectHole(realtimeHoleSetCode);
        SetHolesetLabel(realtimeHoleSetCode);
    }

    private void SetHolesetLabel(int realtimeHoleSetCode)
    {
        // The label text is the master-data name for the code, passed through NewLineToSpace.
        REALTIME_HOLE_SET_DATA data = MasterDataManager.Instance.Get<RealtimeHoleSetTable>().Get(realtimeHoleSetCode);
        string fixedLabelText = data.name;
        this.holesetLabel.text = fixedLabelText.NewLineToSpace();
    }

    public void OnFinishRewardTweens()
    {
        this.rewardPanel.Hide();
        // Finishing the result waits for the next tap on the cover, which calls OnFinishResult.
        EventDelegate.Add(this.screenCover.onClick, this.OnFinishResult);
    }

    private void OnFinishResult()
    {
        screenCover.gameObject.SetActive(false);
        this.rankPanel.Hide();
        // Avatars are destroyed before subscribers are told to reload the member list.
        this.avatarList.Clear();
        this.OnReloadMember();
    }
}
