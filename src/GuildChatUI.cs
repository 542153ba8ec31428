/*
 * Drives an NGUI guild chat panel: it fetches the first page of guild messages from the web API,
 * rebuilds the message table with day separators and per-sender bubbles, and posts text or stamp
 * messages. A ChatToggleButton owns the open/closed state; this component subscribes to its reload
 * and tween events and forwards close and toggle calls to it. Timestamps and a message id saved
 * through PlayerPrefsManager decide when to light the "new" button and when to pop a mini-message
 * preview, throttled by miniChatWindowCoolTime. characterId is assigned only in Start, and only
 * when the character has a guild, so later API calls rely on that.
 */
using IxreLix.Network;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GuildChatUI : MonoBehaviour {
    public static readonly string chatUIPath = "UIs/GuildChatUI/2DParts/Chat Container";

    /// <summary>
    /// Passed as the page index to ListOwnGuildMessagesAsync, so every reload fetches only that one
    /// page.
    /// </summary>
    private readonly int firstPage = 0;
    /// <summary>
    /// Subtracted from Screen.width before scaling to UI units; a 1080-pixel screen with a pixel
    /// adjustment of 1.0 gives a 1050-unit window.
    /// </summary>
    private readonly float messagesWindowLeftMargin = 30f;
    /// <summary>
    /// Running counter for row names; the four-digit zero padding keeps name order equal to
    /// insertion order, and the margin row's 9999 prefix follows every row.
    /// </summary>
    private int lastMessageIndex;
    /// <summary>
    /// Filled in Start and overwritten by each list or last-message response; SubmitChatMessage
    /// casts it to int, so it must hold a value before a send.
    /// </summary>
    private int? guildId;
    private int characterId;
    /// <summary>
    /// Held oldest-first after OnReloadMessages reverses the server list.
    /// </summary>
    private List<GuildMessageInfo> guildMessages;

    [SerializeField] private UITable messagesTable;
    [SerializeField] private UIScrollView messagesPanel;
    [SerializeField] private UIInput messageInput;
    [SerializeField] private UIButton submitButton;
    [SerializeField] private GameObject chatDaySeparatorPrefab;
    [SerializeField] private GameObject playerMessagePrefab;
    [SerializeField] private GameObject othersMessagePrefab;
    [SerializeField] private GameObject alertsMessagePrefab;
    [SerializeField] private GameObject merginPrefab;
    [SerializeField] private StampSubmitPanel stampSubmitPanel;
    [SerializeField] private UIButton switchingModeButton;
    /// <summary>
    /// Flipped by OnSwitchingButton and reset by CloseStampWindow; the button sprite names the mode
    /// a press would switch to.
    /// </summary>
    private bool isStampMode;

    [SerializeField] private List<TweenPosition> positionTweens;
    [SerializeField] private UIButton reloadButton;
    public int miniChatWindowCoolTime = 30;
    /// <summary>
    /// Pending preview set by CheckNewMessages and cleared by ShowMiniChatMessageWindow once
    /// displayed.
    /// </summary>
    private GuildMessageInfo lastMessageInfo;

    [SerializeField]
    private ChatToggleButton chatToggleButton;
    /// <summary>
    /// One-shot callback run after the close tween ends; see onFinishCloseWindow.
    /// </summary>
    private Action openRealtimeChatWindow;

    public bool IsOpenWindow
    {
        get
        {
            return chatToggleButton.IsOpenWindow;
        }
    }


    private void Start() {
        chatToggleButton.gameObject.SetActive(true);
        chatToggleButton.onReloadMessages += this.OnReloadMessages;
        chatToggleButton.onPlayTween += (open) =>
        {
            foreach (TweenPosition tween in this.positionTweens)
            {
                tween.Play(open);
            }
        };
        // Only the first tween's onFinished is hooked, so the close callback runs once per
        // animation however many tweens play; Set replaces any delegates already there.
        EventDelegate.Set(positionTweens[0].onFinished, onFinishCloseWindow);

        WebAPIManager apiManager = WebAPIManager.GetInstance();
        if (apiManager.CharacterInfo.GuildId.HasValue) {
            guildId = apiManager.CharacterInfo.GuildId;
            characterId = apiManager.CharacterInfo.Id;
            // The new-message check runs only when a guild id exists, because the API calls need
            // the characterId assigned just above.
            CheckNewMessages();
        }
        SetUpStamp();
    }

    private void SetUpStamp()
    {
        StampAPIHelper.LoadStampList(SetStampList);
    }

    /// <summary>
    /// Adapts the LoadStampList callback signature to the public overload; maxExistStampCount is
    /// not used here.
    /// </summary>
    private void SetStampList(List<IxreLix.Network.StampInfo> stampList, int maxExistStampCount)
    {
        SetStampList(stampList);
    }

    public void SetStampList(IList<StampInfo> stampList)
    {
        stampSubmitPanel.SetStampList(stampList, OnStampCardSelected);
        UIGrid grid = stampSubmitPanel.gameObject.GetComponentInChildren<UIGrid>(true);
        // Tells the grid to lay out the freshly added stamp cards on its next update.
        grid.repositionNow = true;
    }

    public void DelegateOnFinishCloseWindow(Action onFinish) {
        openRealtimeChatWindow = onFinish;
    }

    public void CloseChatWindow() {
        chatToggleButton.CloseChatWindow();
    }

    private void onFinishCloseWindow() {
        // The tween also finishes after opening, so the IsOpenWindow check limits the callback to
        // a completed close; nulling it afterwards makes it fire once.
        if(openRealtimeChatWindow != null && !chatToggleButton.IsOpenWindow) {
            openRealtimeChatWindow();
            openRealtimeChatWindow = null;
        }
    }

    public void SwitchRealtimeRoomMode() {
        chatToggleButton.SwitchRealtimeRoomMode();
    }

    public void OnReloadMessages() {
        // Re-enabled only at the end of the ReloadMessages coroutine, which blocks overlapping
        // reloads.
        reloadButton.enabled = false;
        WebAPIManager apiManager = WebAPIManager.GetInstance();
        if (!apiManager.CharacterInfo.GuildId.HasValue) {
            Debug.LogWarning("[GUILD CHAT] Character does not belong to any guild. No chat will be displayed");
            return;
        }
        WebAPI api = apiManager.WebAPI;

        var task = api.Interface.ListOwnGuildMessagesAsync(characterId, firstPage)
            .OnComplete(_ => {
                // Only a completed task clears and rebuilds the table; otherwise the old rows
                // stay.
                if(_.IsCompleted) {
                    ClearMessages();
                    guildId = _.Result.GuildId;
                    guildMessages = _.Result.GuildMessages;

                    // descending/pile order
                    guildMessages.Reverse();
                    // Recording now as the last check time makes CheckNewMessages treat only later
                    // server messages as new.
                    SetLastCheckTimestamp();
                    StartCoroutine(ReloadMessages());
                }
            });

        // The second argument re-invokes this same method, as each API call in this class does
        // with its own entry point.
        api.StartTask(task, OnReloadMessages, true, false);
    }

    public void OnSwitchingButton() {
        isStampMode = !isStampMode;
        if (isStampMode) {
            switchingModeButton.normalSprite = "button chatstyle_text";
            stampSubmitPanel.Show();
        } else {
            switchingModeButton.normalSprite = "button chatstyle_stamp";
            stampSubmitPanel.Hide();
        }
    }

    private void ClearMessages() {
        messagesTable.GetChildList().ForEach(child => {
            // Destroy is deferred rather than immediate, and ReloadMessages repositions only after
            // an end-of-frame wait.
            Destroy(child.gameObject);
        });
    }

    /// <summary>
    /// Builds a row for every message in guildMessages, then waits two frame ends so NGUI can size
    /// and lay out the rows before they are aligned and the panel springs to its final scroll
    /// position.
    /// </summary>
    private IEnumerator ReloadMessages() {
        float pixelSizeAdjustment = UIRoot.GetPixelSizeAdjustment(this.gameObject);
        float messageWindowWidth = (Screen.width - messagesWindowLeftMargin) * pixelSizeAdjustment;

        messagesPanel.ResetPosition();

        List<DaySeparator> separators = new List<DaySeparator>();
        List<ChatMessage> chatMessages = new List<ChatMessage>();

        lastMessageIndex = 0;

        string lastDate = string.Empty;
        foreach(GuildMessageInfo message in guildMessages) {
            // A separator is added whenever the date string changes; messages dated A, A, B yield
            // rows 0000 separator, 0001 and 0002 messages, 0003 separator, 0004 message.
            if(lastDate != message.DateStr()) {
                GameObject chatSeparatorObj = NGUITools.AddChild(messagesTable.gameObject, chatDaySeparatorPrefab);
                chatSeparatorObj.name = string.Format("{0:D4}-Day Separator", lastMessageIndex++);
                lastDate = message.DateStr();
                DaySeparator separator = chatSeparatorObj.GetComponent<DaySeparator>();
                separator.SetDate(lastDate);
                separators.Add(separator);
            }

            GameObject chatMessageObj;
            // Alert is tested first, so an alert uses the alert prefab even if it carries the
            // player's own id.
            if (message.Alert)
            {
                chatMessageObj = NGUITools.AddChild(messagesTable.gameObject, alertsMessagePrefab);
            }
            else if (message.CharacterInfo.Id == characterId)
            {
                chatMessageObj = NGUITools.AddChild(messagesTable.gameObject, playerMessagePrefab);
            } else {
                chatMessageObj = NGUITools.AddChild(messagesTable.gameObject, othersMessagePrefab);
            }
            chatMessageObj.name = string.Format("{0:D4}-Chat Message", lastMessageIndex++);
            ChatMessage chatMessage = chatMessageObj.GetComponent<ChatMessage>();
            chatMessage.SetMessage(message, chatToggleButton.ToggleChatWindow);
            chatMessages.Add(chatMessage);
        }
        AddMarginObject();

        // Lets the new widgets update before the table computes its layout.
        yield return new WaitForEndOfFrame();
        messagesTable.Reposition();

        // A second frame end lets the repositioned rows settle before their width-based centering
        // and alignment.
        yield return new WaitForEndOfFrame();
        separators.ForEach(s => s.Centering(messageWindowWidth));
        chatMessages.ForEach(m => m.Alignment(messageWindowWidth));

        AdjustMessagesPanelPosition(messageWindowWidth);

        // Target scroll: x sits at minus the clip width, and y is the content height minus the
        // clip height, so 1200 units of content in an 800-unit view gives y = 400, scrolled down
        // by the overflow.
        Vector4 baseClip= messagesPanel.panel.baseClipRegion;
        Bounds widgetBounds = NGUIMath.CalculateRelativeWidgetBounds(messagesTable.transform);
        Vector3 localPosition = messagesPanel.transform.localPosition;
        localPosition.x = -baseClip.z;
        localPosition.y = widgetBounds.size.y - baseClip.w;

        // Animates toward the target with strength 13 instead of jumping.
        SpringPanel.Begin(messagesPanel.gameObject, localPosition , 13f);
        chatToggleButton.FinishMessageInitialize();
        reloadButton.enabled = true;
    }

    private void AddMarginObject()
    {
        var obj = NGUITools.AddChild(messagesTable.gameObject, merginPrefab);
        obj.name = "9999-Margin";
    }

    private void AdjustMessagesPanelPosition(float windowWidth) {
        // Snaps the panel back inside its content bounds at once before the width is applied.
        messagesPanel.RestrictWithinBounds(true);
        Vector3 newPosition = messagesPanel.transform.localPosition;
        newPosition.x = -windowWidth;
        messagesPanel.transform.localPosition = newPosition;

        Vector4 newClipRegion = messagesPanel.panel.baseClipRegion;
        newClipRegion.z = windowWidth;
        // With the panel at -width, centring the clip at width/2 makes it span 0 to width in panel
        // space; a 1050 width puts the centre at 525.
        newClipRegion.x = newClipRegion.z / 2;
        messagesPanel.panel.baseClipRegion = newClipRegion;
    }

    public void OnChatMessageSubmit() {
        string message = messageInput.value.Trim();
        SubmitChatMessage(message, false);
    }

    private void OnStampCardSelected(StampInfo stamp)
    {
            // Stamps are sent as their code in text form with the stamp flag set.
            string message = stamp.Code.ToString();
            SubmitChatMessage(message, true);
        CloseStampWindow();
    }

    private void CloseStampWindow()
    {
        isStampMode = false;
        switchingModeButton.normalSprite = "button chatstyle_stamp";
        stampSubmitPanel.Hide();
    }

    private void SubmitChatMessage(string message, bool stamp) {
        // LastChatTime is recorded on every submit attempt, including empty or default input.
        PlayerPrefsManager.SetDateTime<PlayerPrefsManager.CharacterKey>
            (PlayerPrefsManager.CharacterKey.LastChatTime, System.DateTime.Now);

        // The input's placeholder text counts as empty and is never sent.
        if (!string.IsNullOrEmpty(message) && message != messageInput.defaultText) {
            WebAPIManager apiManager = WebAPIManager.GetInstance();
            if(!apiManager.CharacterInfo.GuildId.HasValue) {
                Debug.LogWarning("[GUILD CHAT] Character does not belong to any guild. No chat will be displayed");
                return;
            }
            WebAPI api = apiManager.WebAPI;

            var task = api.Interface.CreateGuildMessageAsync((int)guildId, characterId, message, stamp)
                .OnComplete(_ => {
                    if(_.IsCompleted) {
                        messageInput.value = string.Empty;
                        OnReloadMessages();
                    }
                    // The submit button comes back whether or not the task completed.
                    submitButton.gameObject.SetActive(true);
                });

            // Hiding the button until the task returns blocks duplicate sends.
            submitButton.gameObject.SetActive(false);
            // The retry lambda captures the same text and stamp flag.
            api.StartTask(task, () => { SubmitChatMessage(message, stamp); }, true, false);
        }
    }

    /// <summary>
    /// Asks for the guild's latest message and, when it is newer than the last full reload, lights
    /// the "new" button and may queue a mini preview.
    /// </summary>
    public void CheckNewMessages() {
        WebAPIManager apiManager = WebAPIManager.GetInstance();
        if(!apiManager.CharacterInfo.GuildId.HasValue) {
            Debug.LogWarning("[GUILD CHAT] Character does not belong to any guild. No chat will be displayed");
            return;
        }
        WebAPI api = apiManager.WebAPI;

        var task = api.Interface.LastOwnGuildMessageAsync(characterId)
            .OnComplete(_ => {
                if(_.IsCompleted) {
                    guildId = _.Result.GuildId;
                    if (_.Result.LastMessageTime != null)
                    {
                        DateTime lastMessageTime = DateTime.Parse(_.Result.LastMessageTime);
                        var lastTime = PlayerPrefsManager.GetDateTime<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.LastChatMessageTimestamp);
                        // newButton is checked for null, and both the preview and the button need
                        // a message newer than the last reload.
                        if (lastTime < lastMessageTime && (null != chatToggleButton.newButton))
                        {
                            int sentLastMsgId = PlayerPrefsManager.GetInt<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.LastMiniChatMessageId);

                            // Previews appear only after the given tutorial step is achieved and
                            // while no tutorial state machine runs.
                            bool canIncomCoinTut = (TutorialManager.Instance.IsTutorialAchieved(TutorialStepID.GuideToTheHole3)
                                                    && TutorialManager.Instance.Fsm == null);
                            // A message id already previewed is skipped.
                            if (sentLastMsgId != _.Result.LastMessage.Id && canIncomCoinTut)
                            {
                                var lastMessageWindowShowTime = PlayerPrefsManager.GetDateTime<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.LastMiniChatMessageCoolTimestamp);
                                // Cooldown check: a last show at 12:00:00 with a 30-second cool
                                // time allows the next one only after 12:00:30.
                                if (lastMessageWindowShowTime.AddSeconds(miniChatWindowCoolTime) < DateTime.Now)
                                {
                                    DateTime miniChatLastShowTime = PlayerPrefsManager.GetDateTime<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.LastMiniChatMessageTimestamp);
                                    // If the mini chat was shown after the last full reload, the
                                    // cooldown timestamp is reset to now.
                                    if (lastTime < miniChatLastShowTime)
                                    {
                                        SetLastMiniChatMessageCoolTimestamp();
                                    }
                                    //表示メッセージの更新
                                    lastMessageInfo = _.Result.LastMessage;
                                    // In the main menu the preview stays pending in
                                    // lastMessageInfo for a later ShowMiniChatMessageWindow call.
                                    if (!Eagle.SceneSelector.IsMainMenu())
                                    {
                                        ShowMiniChatMessageWindow();
                                    }
                                }
                            }
                            //「new!」ボタン
                            chatToggleButton.newButton.SetActive(true);
                        }
                    }
                }
            });

        api.StartTask(task, CheckNewMessages, true, false);
    }

    public void ShowMiniChatMessageWindow()
    {
        if (lastMessageInfo == null)
            return;

        chatToggleButton.SetMiniMessageInfo(lastMessageInfo);

        // Saving the id lets the check in CheckNewMessages skip this message next time.
        SetLastMiniChatMessageId(lastMessageInfo.Id);
        SetLastMiniChatMessageTimestamp();
        chatToggleButton.PlayTweenMiniMessage();
        lastMessageInfo = null; //通知済み情報として扱う
    }

    private void SetLastCheckTimestamp() {
        PlayerPrefsManager.SetDateTime<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.LastChatMessageTimestamp,System.DateTime.Now);
    }

    private void SetLastMiniChatMessageTimestamp()
    {
        PlayerPrefsManager.SetDateTime<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.LastMiniChatMessageTimestamp,System.DateTime.Now);
    }

    private void SetLastMiniChatMessageCoolTimestamp()
    {
        PlayerPrefsManager.SetDateTime<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.LastMiniChatMessageCoolTimestamp, System.DateTime.Now);
    }

    private void SetLastMiniChatMessageId(int id)
    {
        PlayerPrefsManager.SetInt<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.LastMiniChatMessageId, id);
    }

    /// <summary>
    /// Marks the back event as consumed, then toggles the window.
    /// </summary>
    public void OnAndroidBackButton(AndroidBackListener listener) {
        listener.EventReceived = true;
        chatToggleButton.ToggleChatWindow();
    }
}
