/*
 * Drives the realtime lobby. Awake creates the HUD so that Start can initialise it with the local
 * player and hook its create, join, private join, random join and leave events. Start connects
 * through RealtimeManager and listens for disconnection, which returns to the main menu. Each
 * lobby entry point calls PrepareEnterRoom first. Joins load the room scene directly, while
 * creation waits for SaveActivity to succeed; failures end in a dialog.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ExitGames.Client.Photon;
using Eagle;
using Eagle.Realtime;
using IxreLix.Network;

public class RealtimeLobbyController : Photon.MonoBehaviour {

	[SerializeField]
	GameObject hudPrefab;

	RealtimeLobbyHUD hud;

	void Awake ()
	{
		InstantiateHUD ();
	}

	void Start ()
	{
		Sounds.BGM.MainMenu.Play ();
		Eagle.SceneSelector.CloseNowLoading ();
		
		RealtimeManager.Instance.Connect ();
		
		// Resumes Photon's message queue, which LoadLevelRealtimeRoom pauses before a scene
		// change.
		if (PhotonNetwork.connected)
		{
			PhotonNetwork.isMessageQueueRunning = true;
		}

		RegisterRealtimeCallback ();
		
		hud.Init (RealtimeManager.Instance.Player);
		
		RegisterHudCallback ();
	}

	void OnDestroy ()
	{
		// Unsubscribes so RealtimeManager's event no longer reaches a destroyed lobby.
		UnregisterRealtimeCallback ();
	}

	void InstantiateHUD ()
	{
		var hudInstance = Instantiate (hudPrefab) as GameObject;
		hudInstance.name = "RealtimeLobbyHUD";
		hud = hudInstance.GetComponent<RealtimeLobbyHUD> ();
	}

	#region Realtime Callback
	void RegisterRealtimeCallback ()
	{
		RealtimeManager.Instance.onDisconnectedFromPhoton += OnDisconnectedRealtime;
	}

	void UnregisterRealtimeCallback ()
	{
		RealtimeManager.Instance.onDisconnectedFromPhoton -= OnDisconnectedRealtime;
	}
	#endregion

	#region Hud Callback

	void RegisterHudCallback ()
	{
		hud.OnCreateRoom += Create;
		hud.OnJoinRoom += Join;
		hud.OnJoinPrivateRoom += PrivateJoin;
		hud.OnRandomJoin += RandomJoin;
		hud.OnLeave += Leave;
	}
	#endregion
	
	#region Logic Methods
	
	// Random join filtered by golf force group
	public void RandomJoin ()
	{
		RealtimeManager.Instance.Player.PrepareEnterRoom ();
		var randomJoinByForce = RealtimeRoomInfo.GetSearchableGolfForceGroupList (RealtimeManager.Instance.Player.GolfForce);
		FilteredRandomJoin (randomJoinByForce);
	}

	/// <summary>
	/// Takes the first group and removes it, so the failure callback retries with the rest. Rooms
	/// must be in the Waiting state and match the group. Example: [3,2,4] tries 3, then [2,4], then
	/// [4]. When the last one fails, the HUD shows the join failed dialog.
	/// </summary>
	void FilteredRandomJoin (List<int> searchableGolfForceGroupList) {
		int curGolfForceGroup = searchableGolfForceGroupList[0];
		searchableGolfForceGroupList.RemoveAt (0);
		var mcustomRoomProperties = new Hashtable ();
		mcustomRoomProperties.Add(RoomProperty.State.ToString(), RoomState.Waiting);
		mcustomRoomProperties.Add(RoomProperty.GolfForceGroup.ToString(), curGolfForceGroup);
		var customRoomProperties = mcustomRoomProperties;

		RealtimeManager.Instance.JoinRandomRoom (customRoomProperties, LoadLevelRealtimeRoom,
			() => OnRandomJoinFailed (searchableGolfForceGroupList));
	}

	void OnRandomJoinFailed(List<int> searchableGolfForceGroupList) {
		if (searchableGolfForceGroupList.Count > 0) {
			FilteredRandomJoin (searchableGolfForceGroupList);
		} else {
			hud.ShowJoinFailedDialog ();
		}
	}

	// Private join by input room name and pass
	public void PrivateJoin (string name, string pass)
	{
		RealtimeManager.Instance.Player.PrepareEnterRoom ();
		
		// The name is built the same way as in Create, so the same name and pass lead to the same
		// private room.
		string roomName = PrivateRoomName (name, pass);
		
		RealtimeManager.Instance.JoinRoom (roomName, LoadLevelRealtimeRoom, OnJoinRealtimeRoomFailed);
	}

	// Join to RealtimeRoom by roomName
	public void Join (RealtimeRoomInfo roomInfo)
	{
		RealtimeManager.Instance.Player.PrepareEnterRoom ();
		
		RealtimeManager.Instance.JoinRoom (roomInfo.Name, LoadLevelRealtimeRoom, OnJoinRealtimeRoomFailed);
	}

	void OnJoinRealtimeRoomFailed() {
		YesNoDialogPanel.Open (TextManager.GetString ("REALTIME_JOIN_ROOM_FAILED_TITLE"), TextManager.GetString ("REALTIME_JOIN_ROOM_FAILED_MESSAGE"));
	}

	// Create new RealtimeRoom
	public void Create (string name = "", string pass = null)
	{
		RealtimeManager.Instance.Player.PrepareEnterRoom ();
		
		RoomOptions options;
		// If either name or pass is empty, a public room is created with a null room name and the
		// HUD's tag sprites. Otherwise a private room named from both is created with empty tag
		// sprites.
		if (string.IsNullOrEmpty (name) || string.IsNullOrEmpty (pass)) {
			options = RealtimeRoomInfo.CreateRoomOptions (true, true, name, RealtimeManager.Instance.Player,
				hud.TagDifficultSprite, hud.TagTimeSprite);
			RealtimeManager.Instance.CreateRoom (null, options, OnCreatedRealtimeRoom, OnCreateRealtimeRoomFailed);
		} else {
			string roomName = PrivateRoomName (name, pass);

			options = RealtimeRoomInfo.CreateRoomOptions (true, false, roomName, RealtimeManager.Instance.Player, string.Empty, string.Empty);
			RealtimeManager.Instance.CreateRoom (roomName, options, OnCreatedRealtimeRoom, OnCreateRealtimeRoomFailed);
		}
	}

	void OnCreatedRealtimeRoom() {
		// Records the creation together with the room's sprites and golf force group. If saving
		// fails the player is expelled instead of entering the room scene.
		RealtimeManager.Instance.SaveActivity(REALTIME_ACTIVITY.CREATE_ROOM, RealtimeManager.Instance.Player.CharacterId, isSuccess => {
			if (!isSuccess) {
				RealtimeManager.Instance.Expel();
			} else {
				LoadLevelRealtimeRoom();
			}
		}, RealtimeManager.Instance.Room.DifficultSpriteName, RealtimeManager.Instance.Room.TimeSpriteName, RealtimeManager.Instance.Room.GolfForceGroup.ToString());
	}

	void OnCreateRealtimeRoomFailed() {
		YesNoDialogPanel.Open (TextManager.GetString ("REALTIME_CREATE_ROOM_FAILED_TITLE"), TextManager.GetString ("REALTIME_CREATE_ROOM_FAILED_MESSAGE"));
	}

	// Load realtime room scene when join or create room success
	void LoadLevelRealtimeRoom ()
	{
		if (PhotonNetwork.connected)
		{
			// Pausing stops Photon from dispatching incoming messages while the scene loads.
			PhotonNetwork.isMessageQueueRunning = false;
		}
		SceneSelector.LoadRealtimeRoom ();
	}
	
	string PrivateRoomName(string name, string pass) {
		// Example: "abc" and "123" give "abc_123".
		return string.Format ("{0}_{1}", name, pass);
	}

	// Disconnect from RealtimeManager
	public void Leave ()
	{
		// Any resulting onDisconnectedFromPhoton event loads the main menu through
		// OnDisconnectedRealtime.
		RealtimeManager.Instance.Disconnect ();
	}

	void OnDisconnectedRealtime ()
	{
		SceneSelector.LoadMainMenu ();
	}

	public void OnReceivedRoomListUpdate ()
	{
		// Wraps each room from PhotonNetwork.GetRoomList in a RealtimeRoomInfo and passes them to
		// the HUD along with the player's searchable golf force groups.
		var groupList = RealtimeRoomInfo.GetSearchableGolfForceGroupList (RealtimeManager.Instance.Player.GolfForce);
		var roomInfoList = new List<RealtimeRoomInfo> ();
		foreach (var roomInfo in PhotonNetwork.GetRoomList()) {
			roomInfoList.Add (new RealtimeRoomInfo (roomInfo));
		}
		
		// Update room list to hud
		hud.UpdateRoomList (roomInfoList, groupList);
	}
	
	#endregion
}
