/*
 * Connects a RealtimeChat component to the chat screen. Incoming text and stamp messages go to the
 * speech balloon of the sender's avatar, found by the sender's position in PlayerList. Text
 * messages are also added to a scrollable log with a bold, colored name. The local player's input
 * is sent through RealtimeChat as trimmed text or a selected stamp, and Mode decides whether the
 * text input and log controls are shown. Opening the submit panel is coordinated with a team chat
 * window found by tag.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using IxreLix.Network;
using Eagle.Realtime;
using Eagle;

[RequireComponent(typeof(RealtimeChat))]
public class RealtimeChatUI : MonoBehaviour {
	public enum Mode {
		None,
		All,       // ログ あり or 吹き出し あり
		StampOnly, // スタンプのみの最低限吹き出し
	}

	public enum FioMessageType {
		JoinMember,           // メンバー接続
		LeaveMember,          // メンバー離席
		JoinMemberMaster,     // マスター接続
		LeaveMemberMaster,    // マスター離席
	};

	[SerializeField]
	public List<Color> ChatNameColorList;

	private Mode currentMode;
	// ======================= UI =======================
	private PhotonView photonView;
	[SerializeField]
	private GameObject textSubmitPanel;
	[SerializeField]
	private UIInput chatInputField;
	[SerializeField]
	private UILabel chatLog;
	[SerializeField]
	private UIScrollView logScrollView;
	[SerializeField]
	private UIDragScrollView logDragScrollView;
	[SerializeField]
	private List<ChatBalloon> chatBalloonList;
	[SerializeField]
	private GameObject switchingButton;
	[SerializeField]
	private GameObject logButton;
	[SerializeField]
	private GameObject logButtonBg;
	private UIButton switchingButtonUIButton;

	[SerializeField]
	private GameObject chatSubmitPanel;
	private bool isChatSubmitVisible = false;
	public bool IsChatSubmitVisible {
		get { return isChatSubmitVisible; }
	}
	private TweenPosition chatSubmitTween;

	[SerializeField]
	private StampSubmitPanel stampSubmitPanel;
	[SerializeField]
	private GameObject chatlogPanel;

	// ---------------------- ToggleButton関係 ----------------------
	private bool isSwitchingButtonToggle = true;
	[SerializeField]
	private TweenHeight tweenHeight;
	[SerializeField]
	private Transform toggleButtonTransform;
	[SerializeField]
	private GameObject toggleButton;
	[SerializeField]
	private FioMessage fioMessage;
	[SerializeField]
	private Vector2 coexistModePosition;

	// ---------------------- MessageLogger ----------------------
	private StringBuilder logBuffer = new StringBuilder();

	/// <summary>
	/// Indexed by the FioMessageType ordinal, so the order must match the enum. The placeholder
	/// takes the player count, so JoinMember with 3 gives REALTIME_JOIN_MEMBER_3.
	/// </summary>
	private static readonly string[] fioMessageKeys = new string[] {
		"REALTIME_JOIN_MEMBER_{0}",          // "JoinMember" 
		"REALTIME_LEAVE_MEMBER_{0}",         // "LeaveMember" 
		"REALTIME_JOIN_MEMBER_MASTER_{0}",   // "JoinMemberMaster" 
		"REALTIME_LEAVE_MEMBER_MASTER_{0}",  // "LeaveMemberMaster" 
	};

	// ======================= Text, Stamp =======================
	private RealtimeChat realtimeChat;

	// ======================= Getter Setter =======================
	public IList<RealtimePlayer> PlayerList { private get; set; }


	// ======================= 吹き出し関係 =======================
	void Awake() {
		photonView = GetComponent<PhotonView>();
		photonView.viewID = 5; // GameScene にあるユーザチャットのみ　ID = 5
		realtimeChat = GetComponent<RealtimeChat>();
		// Both handlers are removed again in OnDestroy, so RealtimeChat does not keep calling into
		// a destroyed component.
		realtimeChat.OnRPCTextMessageRecieve += OnRPCTextMessageRecieve;
		realtimeChat.OnRPCStampMessageRecieve += OnRPCStampMessageRecieve;
		SetUpUI();
		SetUpStampCode();
	}

	void OnDestroy() {
		realtimeChat.OnRPCTextMessageRecieve -= OnRPCTextMessageRecieve;
		realtimeChat.OnRPCStampMessageRecieve -= OnRPCStampMessageRecieve;
	}

	public void switchCoexistMode() {
		UIWidget uiWidget = toggleButton.GetComponent<UIWidget>();
		uiWidget.bottomAnchor.absolute = (int)coexistModePosition.x;
		uiWidget.topAnchor.absolute = (int)coexistModePosition.y;
	}

	private void SetUpUI() {
		chatSubmitTween = chatSubmitPanel.GetComponent<TweenPosition>();
		switchingButtonUIButton = switchingButton.GetComponent<UIButton>();
	}

	private void SetUpStampCode() {
		StampAPIHelper.LoadStampList(SetStampList);
	}

	// スタンプを追加する
	private void SetStampList(List<StampInfo> stampList, int maxExistStampCount) {
		// Each stamp card selection is routed to OnStampCardSelected, which sends the stamp and
		// closes the submit window.
		stampSubmitPanel.SetStampList(stampList, OnStampCardSelected);
	}

	// ======================= RPC =======================
	private void OnRPCTextMessageRecieve(string messageBody, PhotonMessageInfo info) {
		int index = AvatarOrderIndexByPlayer(info.sender);
		ShowTextBalloon(index, messageBody);
		AppendLog(info.sender.name, messageBody, index);
		ScrollToBottom();
	}

	private void OnRPCStampMessageRecieve(string texture, string name, PhotonMessageInfo info) {
		// 吹き出し要求に対してスタンプ情報を検索して、スタンプを出力する
		int index = AvatarOrderIndexByPlayer(info.sender);
		// Stamps only show a balloon and are not written to the log.
		ShowStampBalloon(index, texture);
	}

	// ======================= ChatUI =======================
	public void SetMode(Mode mode) {
		// スタンプパネルを閉じてたとしても強制的にチャットパネルを開く
		stampSubmitPanel.Show();
		// 任意のチャット状態にする
		this.currentMode = mode;
		// None is handled as All. StampOnly hides the text input, switching button and log button,
		// and moves stamp balloons to their Down position.
		switch(mode) {
		case Mode.None:
		case Mode.All:
			textSubmitPanel.SetActive(true);
			switchingButton.SetActive(true);
			logButton.SetActive(true);
			logButtonBg.SetActive(true);
			SetChatBalloonMoveMode(ChatBalloon.StampBalloonMoveMode.Up);
			break;
		case Mode.StampOnly:
			textSubmitPanel.SetActive(false);
			switchingButton.SetActive(false);
			logButton.SetActive(false);
			logButtonBg.SetActive(false);
			SetChatBalloonMoveMode(ChatBalloon.StampBalloonMoveMode.Down);
			break;
		default:
			break;
		}
	}

	private void AppendLog(string name, string messagebody, int index) {
		string coloredCode = BBCode.AppendCode("b", name); //サンプルだけど、ネームは太字で表示
		// The name is wrapped in a bold tag and then a color tag taken from ChatNameColorList at
		// the avatar's index, so the list needs an entry for every index that can arrive.
		coloredCode = BBCode.AppendColorCode(ChatNameColorList[index].ToHexString(), coloredCode);
		AppendLog(coloredCode, messagebody);
	}

	public void AppendLog(string name, string messagebody) {
		// Each entry is a blank line followed by the name and body separated by two spaces. The
		// whole buffer is assigned to the label every time.
		logBuffer.AppendLine();
		logBuffer.AppendFormat("{0}  {1}", name, messagebody);
		logBuffer.AppendLine();
		chatLog.text = logBuffer.ToString();
	}

	public void ShowFioMessage(FioMessageType messageType, string playerName, int playerCount) {
		var messageKey = string.Format(fioMessageKeys[(int)messageType], playerCount);
		// The key built from the player count is formatted with the player name. The result is
		// logged under the system name and shown as a floating message.
		var messageBody= TextManager.Format(messageKey, playerName);
		AppendLog(TextManager.GetString("REALTIME_SYSTEM_MESSAGE"), messageBody);
		fioMessage.Show(messageBody);
	}

	public void ShowGimmickMessage(string key, string gimmickName, string playerName) {
		var messageBody= TextManager.Format(key, gimmickName, playerName);
		AppendLog(TextManager.GetString("REALTIME_SYSTEM_MESSAGE"), messageBody);
		fioMessage.Show(messageBody);
	}

	public void ScrollToBottom() {
		logScrollView.ResetPosition();
		// Bounds are recalculated before the vertical drag amount is set to 1, the end of the
		// content. This step only runs while the scroll view is active.
		if (NGUITools.GetActive(logScrollView)) //スクロールバーが生きてる時に、座標を一番下にしても挿入が中断しない
		{
			logScrollView.InvalidateBounds();
			logScrollView.SetDragAmount(0, 1f, false);
			logScrollView.SetDragAmount(0, 1f, true);
		}
	}

	// ---------------------- メッセージ吹き出し ----------------------
	// 他人からの受信だけどsay、logともに内部で呼び分けてるのはかわりないので無問題
	public void ShowTextBalloon(int avatarOrderIndex, string messageBody) {
		// Indices outside the balloon list are ignored, such as the PlayerList.Count returned for
		// an unknown sender.
		if(0 <= avatarOrderIndex && avatarOrderIndex < chatBalloonList.Count)
			chatBalloonList[avatarOrderIndex].ShowText(messageBody);
	}

	public void ShowStampBalloon(int avatarOrderIndex, string texture) {
		if(0 <= avatarOrderIndex && avatarOrderIndex < chatBalloonList.Count)
			chatBalloonList[avatarOrderIndex].ShowStamp(texture);
	}

	// =============================================================
	// ====      発言ウィンドウ開閉　　Submit RPC スタンプ	    =====
	// =============================================================
	private void OnStampCardSelected(StampInfo stamp) {
		SubmitStampMessage(stamp);
		CloseChatWindow();
	}

	public void CloseChatWindow() {
		chatSubmitTween.Play(false);
		SetChatSubmitVisible(false);
	}

	public void OpenChatWindow() {
		chatSubmitTween.Play(true);
		SetChatSubmitVisible(true);
	}


	// ---------------------- 自分のボタンクリック ----------------------
	public void OnChatButtonClick() {
		// When the team chat window is open, OpenChatWindow is registered with it through
		// DelegateOnFinishCloseWindow before it is closed, and this click returns without
		// toggling.
		if(CoexistMode() && TeamChatUI.IsOpenWindow) {
			TeamChatUI.DelegateOnFinishCloseWindow(OpenChatWindow);
			TeamChatUI.CloseChatWindow();
			return;
		}
		// Otherwise the flag is flipped without playing chatSubmitTween; the visible change comes
		// from tweenHeight or the rotated toggle button.
		SetChatSubmitVisible(!isChatSubmitVisible);
	}

	private bool CoexistMode() {
		return TeamChatUI != null;
	}

	// 発言ウィンドウの開閉
	private void SetChatSubmitVisible(bool isVisible) {
		isChatSubmitVisible = isVisible;
		if(!CoexistMode()) {
			// Without team chat, the height tween animates the panel; with team chat, only the
			// toggle button is turned 180 degrees.
			tweenHeight.Play(isChatSubmitVisible);
		} else {
			toggleButtonTransform.Rotate(0f, 0f, 180f);
		}
		if(isVisible) {
			// Opening clears the finish handler, so a close that is still tweening cannot
			// deactivate the panel being reopened.
			chatSubmitTween.onFinished.Clear();
			chatSubmitPanel.SetActive(true);
		} else {
			// Set replaces any earlier handler. When the close tween finishes, the panel is
			// deactivated and any pending team chat callback runs; the log panel hides at once.
			EventDelegate.Set(chatSubmitTween.onFinished, OnFinishCloseSubmitTween);
			chatlogPanel.SetActive(false);
		}
	}

	Action openTeamChatWindow;
	private GuildChatUI teamChatUI;
	public GuildChatUI TeamChatUI {
		get {
			// The cached component is reused while it is alive; Unity's destroyed-object check
			// makes a destroyed one fall through to a new tag lookup. When no object has the
			// TeamChat tag, null is returned and nothing is cached.
			if(teamChatUI) {
				return teamChatUI;
			}
			var anchorObj = GameObject.FindWithTag("TeamChat");
			if(anchorObj == null) {
				return null;
			}
			teamChatUI = anchorObj.GetComponent<GuildChatUI>();
			return teamChatUI;
		}
	}

	public void DelegateOnFinishCloseWindow(Action onFinish) {
		// Only one callback is kept: a later call replaces it, and OnFinishCloseSubmitTween runs
		// it once, then clears it.
		openTeamChatWindow = onFinish;
	}

	// トグルボタンの位置復帰と当たり判定位置の復元
	public void OnToggleTweenFinished() {
		toggleButtonTransform.Rotate(0f, 0f, 180f);
		BoxCollider boxCollider = toggleButton.GetComponent<BoxCollider>();
		Vector3 tmpSize = boxCollider.size;
		// The collider height follows the tween's current height value, so the tap area matches
		// the resized button.
		tmpSize.y = tweenHeight.value;
		boxCollider.size = tmpSize;
	}

	// SetStampを呼ぶ度にスタンプは作られていくので状態を統一する
	private void SetChatBalloonMoveMode(ChatBalloon.StampBalloonMoveMode mode) {
		chatBalloonList.ForEach(balloon => { balloon.SetMode(mode); });
	}

	private void OnFinishCloseSubmitTween() {
		if(openTeamChatWindow != null) {
			openTeamChatWindow();
			openTeamChatWindow = null;
		}
		chatSubmitPanel.SetActive(false);
	}

	public void OnLogClick() {
		chatlogPanel.SetActive(!chatlogPanel.activeInHierarchy);
		ScrollToBottom(); // 死蔵通信分のログも無視してスクロールする
	}

	public void OnSubmitClick() {
		// Text is sent only when stamp input is not active. Since isSwitchingButtonToggle starts
		// true, a click does nothing until OnSwitchingButton switches to text.
		if(!IsStampInput()) {
			SubmitTextMessage();
		}
	}

	private void SubmitTextMessage() {
		if(!HasInputFieldChaged())
			return;

		// A whitespace-only entry passes HasInputFieldChaged and is sent as an empty string after
		// trimming.
		realtimeChat.SendRPCTextMessage(CleanText(chatInputField.value));
		ClearInput();
	}

	// 頭、屁の空白の削除しとく
	private static string CleanText(string text) {
		return text.Trim();
	}

	// タップしたスタンプで登録されてるスタンプを送る
	private void SubmitStampMessage(StampInfo stamp) {
		// スタンプコードだけ送信して、受け取ったクライアントが部屋に登録してるスタンプ情報から位置情報を探して
		// 登場位置計算⇒描画する
		realtimeChat.SendRPCStampMessage(stamp);

		// スタンプのみ設定の場合は入力ウィンドウを閉じる
		if(currentMode == Mode.StampOnly) {
			SetChatSubmitVisible(false);
		}
	}

	public void OnChangeInputField() {
	}

	// 入力UI切替えボタン
	public void OnSwitchingButton() {
		isSwitchingButtonToggle = !isSwitchingButtonToggle;
		// True selects stamp input, showing the stamp panel and hiding the text panel; false does
		// the reverse.
		if(isSwitchingButtonToggle) {
			switchingButtonUIButton.normalSprite = "button chatstyle_text";
			stampSubmitPanel.Show();
			textSubmitPanel.SetActive(false);
		} else {
			switchingButtonUIButton.normalSprite = "button chatstyle_stamp";
			stampSubmitPanel.Hide();
			textSubmitPanel.SetActive(true);
		}
	}

	// ------------------------ 入力のクリア ------------------------
	private bool IsStampInput() {
		return this.currentMode == Mode.StampOnly || this.isSwitchingButtonToggle;
	}

	private void ClearInput() {
		chatInputField.value = string.Empty;
	}

	// "_"のPlaceholderの状態ではChangeが取れないらしい
	// 上書きされているのでデフォルト値と違うときのみ、ためしにしてみる
	private bool HasInputFieldChaged() {
		if(string.IsNullOrEmpty(chatInputField.value))
			return false;
		
		return chatInputField.value != chatInputField.defaultText;
	}

	// ---------------------- 送信と吹き出しで共有 ----------------------
	// 吹き出しのインデックスを算出してPlayerに近い値に仮対応
	private int AvatarOrderIndexByPlayer(PhotonPlayer player) {
		// Returns the position of the first PlayerList entry with the sender's UserId, counting
		// null entries, so [A, null, B] with sender B gives 2. When no entry matches, the result
		// is PlayerList.Count.
		int currentUserId = new RealtimePlayer(player).UserId;
		int index = 0;
		foreach(RealtimePlayer p in PlayerList) {
			if(p != null && p.UserId == currentUserId)
				break;
			index++;
		}
		return index;
	}

}
