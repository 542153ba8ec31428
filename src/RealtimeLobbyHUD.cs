/*
 * Lobby screen that switches between a room list and a create-room panel and re-raises its child
 * panels' requests as its own events. Awake loads header and chat UI under the child camera. Start
 * hooks list joins and plays an explain scenario once, and Init hooks the create and private-join
 * panels. The state field decides whether the return button leaves the lobby or goes back to the
 * list.
 */
using System.Collections.Generic;
using UnityEngine;
using Eagle.UI;
using Eagle.Realtime;

public class RealtimeLobbyHUD : UIBehaviour {
	public delegate void CreateRoomEventHandler(string name, string pass = null);
	/// <summary>
	/// Each event starts with an empty handler, so raising it needs no null check.
	/// </summary>
	public event CreateRoomEventHandler OnCreateRoom = (n, p) => {};
	public delegate void JoinRoomEventHandler(RealtimeRoomInfo roomInfo);
	public event JoinRoomEventHandler OnJoinRoom = (r) => {};
	public delegate void JoinPrivateRoomEventHandler(string name, string pass);
	public event JoinPrivateRoomEventHandler OnJoinPrivateRoom = (n, p) => {};
	public delegate void RandomJoinEventHandler();
	public event RandomJoinEventHandler OnRandomJoin = () => {};
	public delegate void LeaveEventHandler();
	public event LeaveEventHandler OnLeave = () => {};

	[SerializeField] private RealtimeLobbyRoomListPanel roomListPanel;
	[SerializeField] private RealtimeLobbyCreateRoomPanel roomCreatePanel;
	[SerializeField] private RealtimeLobbyJoinPrivateRoot joinPrivateRoot;

	public UICamera uiCamera;

	public string TagDifficultSprite {
		get {
			return roomCreatePanel.TagDifficultSprite;
		}
	}

	public string TagTimeSprite {
		get {
			return roomCreatePanel.TagTimeSprite;
		}
	}

	private enum Panel {
		List,
		Create
	}

	/// <summary>
	/// Starts in Create, so the first return press shows the list rather than leaving.
	/// </summary>
	private Panel state = Panel.Create;

	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake() {
		// Header and chat UI are parented under the camera found among the children.
		uiCamera = transform.GetComponentInChildren<UICamera>();
		LoadChildUI(uiCamera.transform, "UIs/HeaderUI/Header UI").GetComponent<HeaderUI>();
		LoadChildUI(uiCamera.transform, GuildChatUI.chatUIPath);
	}

	private void Start() {
		this.RegisterHudCallback();
		this.EnsurePlayExplainScenario();
	}

	private void RegisterHudCallback() {
		// Forwards list-panel joins to this HUD's own OnJoinRoom subscribers.
		roomListPanel.OnJoinRoom += r => OnJoinRoom(r);
	}
	
	private void EnsurePlayExplainScenario() {
		// The preference flag is set before playing, so the scenario runs only once per user key.
		if( !PlayerPrefsManager.GetBool(PlayerPrefsManager.UserKey.RealtimeExplainScenario)) {
			PlayerPrefsManager.SetBool(PlayerPrefsManager.UserKey.RealtimeExplainScenario, true);
			Scenario.Play("Realtime_explain_v150", null);
		}
	}

	/// <summary>
	/// Each call adds another set of forwarding handlers, so calling it twice raises each event
	/// twice.
	/// </summary>
	public void Init(RealtimePlayer player) {
		joinPrivateRoot.OnJoinPrivateRoom += (n, p) => OnJoinPrivateRoom(n, p);
		roomCreatePanel.OnCreateRoom += (n, p) => OnCreateRoom(n, p);
		// Cancelling creation returns to the room list.
		roomCreatePanel.OnCancel += ShowRoomListPanel;
	}

	private void ShowRoomListPanel() {
		roomCreatePanel.Hide();
		roomListPanel.Show();
		state = Panel.List;
	}

	private void ShowCreateRoomPanel() {
		roomListPanel.Hide();
		roomCreatePanel.Show();
		state = Panel.Create;
	}

	public void UpdateRoomList() {
	}

	public void OnClickCreateRoomMenu() {
		ShowCreateRoomPanel ();
	}

	public void OnClickRandomJoinMenu() {
		OnRandomJoin ();
	}

	public void OnPressReturnButton() {
		// From the list, return leaves the lobby; from the create panel, it goes back to the list.
		switch (state) {
		case Panel.List:
			OnLeave ();
			break;
		case Panel.Create:
			ShowRoomListPanel();
			break;
		}
	}

	public void UpdateRoomList(List<RealtimeRoomInfo> roomInfoList, List<int> searchableGolfForceGroupList) {
		// Passes the rooms and searchable group codes straight to the list panel.
		roomListPanel.UpdateRoomList(roomInfoList, searchableGolfForceGroupList);
	}

	public void ShowJoinFailedDialog() {
		var dialog  = YesNoDialogPanel.CreateDialog(
			uiCamera.transform,
			TextManager.GetString("REALTIME_JOIN_RANDOM_FAILED_MESSAGE"),
			TextManager.GetString("REALTIME_JOIN_RANDOM_FAILED_TITLE"),
			YesNoDialogPanel.DIALOG_TYPE.YES_ONLY );
		
		// After a failed random join, confirming opens the create panel.
		dialog.onYesClick += () => {
			ShowCreateRoomPanel();
		};
	}
}
