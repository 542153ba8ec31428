/*
 * Wraps Photon connection, lobby and room calls in a callback-based API on one persistent manager
 * object. Each request method subscribes one-shot success and failure handlers to public Action
 * fields, shows the loading indicator and issues the Photon call. Photon's callback methods raise
 * those fields, and the handlers then unsubscribe themselves, run the caller's callback and hide
 * the indicator. The lazily built Room and Player wrappers are shared state, and Player's
 * constructor subscribes to onJoinedLobby, so Instance must be set before Player is first read.
 * Activity and chat logs go to the web API, and a reply saying the session has ended leads to
 * Expel.
 */
using Solleren;
using IxreLix;
using IxreLix.Network;
using ExitGames.Client.Photon;
using System;
using System.Collections;
using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace Eagle.Realtime
{
	using Debug = UnityEngine.Debug;
	public class RealtimeManager : Photon.MonoBehaviour
	{
		/// <summary>
		/// Game version string passed to PhotonNetwork.ConnectUsingSettings in Connect.
		/// </summary>
		const string connectUsingSettings = "v1.6.4";
		/// <summary>
		/// Singleton assigned by Create; RealtimePlayer's parameterless constructor dereferences
		/// it, so it must be set before that constructor runs.
		/// </summary>
		public static RealtimeManager Instance = null;

		RealtimeRoom room = null;
		/// <summary>
		/// Created on first access. SaveActivity reads the field rather than this getter, so it
		/// sends null room data until something has touched Room.
		/// </summary>
		public RealtimeRoom Room
		{
			get
			{
				if (room == null)
					room = new RealtimeRoom();
				return room;
			}
		}

		RealtimePlayer player = null;
		/// <summary>
		/// Created on first access; the constructor hooks onJoinedLobby on Instance.
		/// </summary>
		public RealtimePlayer Player
		{
			get
			{
				if (player == null)
					player = new RealtimePlayer();
				return player;
			}
		}

		/// <summary>
		/// Stays 0 until OnPhotonCustomRoomPropertiesChanged receives the StartingMemberCount key.
		/// </summary>
		int startingMemberCount;
		public int StartingMemberCount
		{
			get
			{
				return this.startingMemberCount;
			}
		}

		/// <summary>
		/// Destroys any previous instance's GameObject before making a new one, then drops a
		/// leftover Photon connection; with a null callback, nothing else happens when not
		/// connected.
		/// </summary>
		public static void Create()
		{
			if (RealtimeManager.Instance != null)
				UnityEngine.Object.Destroy(RealtimeManager.Instance.gameObject);
			GameObject go = new GameObject("RealtimeManager");
			RealtimeManager.Instance = go.AddComponent<RealtimeManager>();
			RealtimeManager.Instance.Disconnect(null);
		}

		void Awake()
		{
			// Keeps the manager alive across scene loads, which LeaveRoomAndLoadLobby and Expel
			// trigger from inside its own callbacks.
			UnityEngine.Object.DontDestroyOnLoad(this);
		}

		public void WaitAndStopQueueAndRunAfter(Action callback)
		{
			base.StartCoroutine(this.WaitAndStopQueue(callback));
		}

		public IEnumerator WaitAndStopQueue(Action callback)
		{
			// Waits one frame, then pauses Photon's message dispatch so no room messages are
			// handled during the following scene load. The callback runs even when not connected
			// and must not be null.
			yield return null;
			if (PhotonNetwork.connected)
				PhotonNetwork.isMessageQueueRunning = false;
			callback.Invoke();
			yield break;
		}

		public void Connect(Action onConnected = null, Action onConnectionFailed = null)
		{
			// Already connected: the callback runs synchronously, with no handlers registered and
			// no indicator shown.
			if (PhotonNetwork.connected)
			{
				if (onConnected != null)
					onConnected();
				return;
			}
			// 何故か、接続開始時に disconnectedFromPhoton, OnFailedToConnectToPhoton が呼ばれることがあるので、
			// Connect 時はイベントリスナーを一時的に入れ替えて耐性を持たせる。
			Action successHandler = null;
			Action failureHandler = null;
			// Whichever handler fires first removes all three subscriptions, so a later event
			// cannot also run the other caller callback.
			successHandler = () =>
			{
				this.onJoinedLobby -= successHandler;
				this.onConnectionFail -= failureHandler;
				this.onFailedToConnectToPhoton -= failureHandler;
				if (onConnected != null)
					onConnected();
				LoadingIndicator.Hide();
			};
			failureHandler = () =>
			{
				this.onJoinedLobby -= successHandler;
				this.onConnectionFail -= failureHandler;
				this.onFailedToConnectToPhoton -= failureHandler;
				if (onConnectionFailed != null)
					onConnectionFailed();
				LoadingIndicator.Hide();
			};
			// Handlers are attached before ConnectUsingSettings so events raised during the
			// connect attempt are caught.
			this.onJoinedLobby += successHandler;
			this.onConnectionFail += failureHandler;
			this.onFailedToConnectToPhoton += failureHandler;
			LoadingIndicator.Create(string.Empty);
			LoadingIndicator.Show();
			PhotonNetwork.ConnectUsingSettings(RealtimeManager.connectUsingSettings);
			// With this off, PUN does not destroy a leaving player's network objects; OnJoinedRoom
			// logs a warning when a room disagrees.
			PhotonNetwork.autoCleanUpPlayerObjects = false;
		}

		/// <summary>
		/// When connected, onDisconnected waits for OnDisconnectedFromPhoton, which also logs
		/// LEAVE_LOBBY; otherwise it runs at once.
		/// </summary>
		public void Disconnect(Action onDisconnected = null)
		{
			if (PhotonNetwork.connected)
			{
				Action handler = null;
				handler = () =>
				{
					this.onDisconnectedFromPhoton -= handler;
					if (onDisconnected != null)
						onDisconnected();
					LoadingIndicator.Hide();
				};
				this.onDisconnectedFromPhoton += handler;
				LoadingIndicator.Create(string.Empty);
				LoadingIndicator.Show();
				PhotonNetwork.Disconnect();
			}
			else if (onDisconnected != null)
				onDisconnected();
		}

		/// <summary>
		/// Success is signalled by OnCreatedRoom, not OnJoinedRoom, and the connection state is not
		/// checked here.
		/// </summary>
		public void CreateRoom(string roomName, RoomOptions options, Action onCreatedRoom = null, Action onCreateRoomFailed = null)
		{
			Action successHandler = null;
			Action failureHandler = null;
			successHandler = () =>
			{
				this.onCreatedRoom -= successHandler;
				this.onPhotonCreateRoomFailed -= failureHandler;
				if (onCreatedRoom != null)
					onCreatedRoom();
				LoadingIndicator.Hide();
			};
			failureHandler = () =>
			{
				this.onCreatedRoom -= successHandler;
				this.onPhotonCreateRoomFailed -= failureHandler;
				if (onCreateRoomFailed != null)
					onCreateRoomFailed();
				LoadingIndicator.Hide();
			};
			this.onCreatedRoom += successHandler;
			this.onPhotonCreateRoomFailed += failureHandler;
			LoadingIndicator.Create(string.Empty);
			LoadingIndicator.Show();
			PhotonNetwork.CreateRoom(roomName, options, null);
		}

		/// <summary>
		/// Joins without the waiting-state check; JoinRoom adds that check and RejoinRoom does not.
		/// </summary>
		void InternalJoinRoom(string roomName, Action onJoinedRoom = null, Action onJoinRoomFailed = null)
		{
			Action successHandler = null;
			Action failureHandler = null;
			successHandler = () =>
			{
				this.onJoinedRoom -= successHandler;
				this.onJoinRoomFailed -= failureHandler;
				if (onJoinedRoom != null)
					onJoinedRoom();
				LoadingIndicator.Hide();
			};
			failureHandler = () =>
			{
				this.onJoinedRoom -= successHandler;
				this.onJoinRoomFailed -= failureHandler;
				if (onJoinRoomFailed != null)
					onJoinRoomFailed();
				LoadingIndicator.Hide();
			};
			this.onJoinedRoom += successHandler;
			this.onJoinRoomFailed += failureHandler;
			LoadingIndicator.Create(string.Empty);
			LoadingIndicator.Show();
			PhotonNetwork.JoinRoom(roomName);
		}

		/// <summary>
		/// A successful Photon join can still end in onJoinRoomFailed: if the room is not waiting,
		/// CheckEnterableTheRoom leaves it and reports failure once the leave completes.
		/// </summary>
		public void JoinRoom(string roomName, Action onJoinedRoom = null, Action onJoinRoomFailed = null)
		{
			InternalJoinRoom(roomName, () =>
			{
				CheckEnterableTheRoom(onJoinedRoom, onJoinRoomFailed);
			}, onJoinRoomFailed);
		}

		public void RejoinRoom(Action onJoinedRoom = null, Action onJoinRoomFailed = null)
		{
			// Rejoins Room.PreviousRoomName without the waiting check, so a room already past
			// waiting can be re-entered.
			this.InternalJoinRoom(this.Room.PreviousRoomName, onJoinedRoom, onJoinRoomFailed);
		}

		void InternalJoinRandomRoom(Hashtable expectedCustomRoomProperties, Action onJoinedRoom = null, Action onRandomJoinFailed = null)
		{
			Action successHandler = null;
			Action failureHandler = null;
			successHandler = () =>
			{
				this.onJoinedRoom -= successHandler;
				this.onPhotonRandomJoinFailed -= failureHandler;
				if (onJoinedRoom != null)
					onJoinedRoom();
				LoadingIndicator.Hide();
			};
			failureHandler = () =>
			{
				this.onJoinedRoom -= successHandler;
				this.onPhotonRandomJoinFailed -= failureHandler;
				if (onRandomJoinFailed != null)
					onRandomJoinFailed();
				LoadingIndicator.Hide();
			};
			this.onJoinedRoom += successHandler;
			this.onPhotonRandomJoinFailed += failureHandler;
			LoadingIndicator.Create(string.Empty);
			LoadingIndicator.Show();
			// Only rooms matching the given properties and RealtimeRoomInfo.maxPlayers are
			// candidates.
			PhotonNetwork.JoinRandomRoom(expectedCustomRoomProperties, RealtimeRoomInfo.maxPlayers);
		}

		public void JoinRandomRoom(Hashtable expectedCustomRoomProperties, Action onJoinedRoom = null, Action onRandomJoinFailed = null)
		{
			this.InternalJoinRandomRoom(expectedCustomRoomProperties, () =>
			{
				this.CheckEnterableTheRoom(onJoinedRoom, onRandomJoinFailed);
			}, onRandomJoinFailed);
		}

		/// <summary>
		/// Room.IsWaiting decides: true runs onJoinedRoom; false passes onJoinRoomFailed to
		/// LeaveRoom, so it runs after OnLeftRoom.
		/// </summary>
		void CheckEnterableTheRoom(Action onJoinedRoom = null, Action onJoinRoomFailed = null)
		{
			if (this.Room.IsWaiting())
			{
				if (onJoinedRoom != null)
					onJoinedRoom();
			}
			else
				this.LeaveRoom(onJoinRoomFailed);
		}

		public void LeaveRoom(Action onLeftRoom = null)
		{
			// When not both connected and in a room, onLeftRoom runs immediately with no
			// indicator.
			if (PhotonNetwork.connected && PhotonNetwork.inRoom)
			{
				Action handler = null;
				handler = () =>
				{
					this.onLeftRoom -= handler;
					if (onLeftRoom != null)
						onLeftRoom();
					LoadingIndicator.Hide();
				};
				this.onLeftRoom += handler;
				LoadingIndicator.Create(string.Empty);
				LoadingIndicator.Show();
				PhotonNetwork.LeaveRoom();
			}
			else if (onLeftRoom != null)
				onLeftRoom();
		}

		public void LeaveRoomAndLoadLobby()
		{
			// Order: leave, then wait a frame, pause the queue and load the lobby scene.
			this.LeaveRoom(() => WaitAndStopQueueAndRunAfter(SceneSelector.LoadRealtimeLobby));
		}

		public void LeaveInstantRoomAndLoadTitle()
		{
			// Pauses the queue first and then disconnects, without a separate LeaveRoom, before
			// loading the title.
			this.WaitAndStopQueueAndRunAfter(() => this.Disconnect(SceneSelector.LoadTitle));
		}

		/*
		 * Callback
		 */
		void OnJoinedLobby()
		{
			// Properties are set before onJoinedLobby fires, so Connect's success handler sees
			// them; reading Player here also creates it if needed.
			this.Player.InitPlayerProperties();
			if (onJoinedLobby != null)
				onJoinedLobby();
			this.SaveActivity(REALTIME_ACTIVITY.JOIN_LOBBY, this.Player.CharacterId);
		}
		public Action onJoinedLobby;

		/// <summary>
		/// The cause is dropped; both failure events reach the same handler in Connect.
		/// </summary>
		void OnConnectionFail(DisconnectCause cause)
		{
			if (onConnectionFail != null)
				onConnectionFail();
		}
		public Action onConnectionFail;

		void OnFailedToConnectToPhoton(DisconnectCause cause)
		{
			if (onFailedToConnectToPhoton != null)
				onFailedToConnectToPhoton();
		}
		public Action onFailedToConnectToPhoton;

		void OnDisconnectedFromPhoton()
		{
			if (this.onDisconnectedFromPhoton != null)
				this.onDisconnectedFromPhoton();
			// Falls back to character id 0 when no character info is loaded.
			var characterId = 0;
			var webAPI = WebAPIManager.GetInstance();
			if (webAPI.CharacterInfo != null)
				characterId = webAPI.CharacterInfo.Id;

			// The callback gets false both when InSession is false and when it is missing, so
			// either case expels without a dialog; Disconnect inside Expel does nothing here
			// because the connection is already gone.
			this.SaveActivity(REALTIME_ACTIVITY.LEAVE_LOBBY, characterId, (isInSession) =>
			{
				if (!isInSession)
					this.Expel(true);
			});
		}
		public Action onDisconnectedFromPhoton;

		void OnCreatedRoom()
		{
			if (this.onCreatedRoom != null)
				this.onCreatedRoom();
		}
		public Action onCreatedRoom;

		void OnPhotonCreateRoomFailed(object[] codeAndMsg)
		{
			if (this.onPhotonCreateRoomFailed != null)
				this.onPhotonCreateRoomFailed();
		}
		public Action onPhotonCreateRoomFailed;

		void OnJoinedRoom()
		{
			if (this.onJoinedRoom != null)
				this.onJoinedRoom();
			// Connect turns autoCleanUpPlayerObjects off, so a room with cleanup on differs from
			// that setting.
			if (PhotonNetwork.room.autoCleanUp)
				Debug.LogWarning("room.autoCleanUp: " + PhotonNetwork.room.autoCleanUp);
		}
		public Action onJoinedRoom;

		void OnPhotonJoinRoomFailed(object[] codeAndMsg)
		{
			if (this.onJoinRoomFailed != null)
				this.onJoinRoomFailed();
		}
		public Action onJoinRoomFailed;

		void OnPhotonRandomJoinFailed(object[] codeAndMsg)
		{
			if (this.onPhotonRandomJoinFailed != null)
				this.onPhotonRandomJoinFailed();
		}
		public Action onPhotonRandomJoinFailed;

		void OnLeftRoom()
		{
			if (this.onLeftRoom != null)
				this.onLeftRoom();
		}
		public Action onLeftRoom;

		void OnPhotonCustomRoomPropertiesChanged(Hashtable propertiesThatChanged)
		{
			if (this.onPhotonCustomRoomPropertiesChanged != null)
				this.onPhotonCustomRoomPropertiesChanged(propertiesThatChanged);
			// Caches the value, keyed by the enum name; it is cast directly to int.
			if (propertiesThatChanged.ContainsKey(RoomProperty.StartingMemberCount.ToString()))
				this.startingMemberCount = (int)propertiesThatChanged[RoomProperty.StartingMemberCount.ToString()];
		}
		public Action<Hashtable> onPhotonCustomRoomPropertiesChanged;

		void OnMasterClientSwitched(PhotonPlayer newMasterClient)
		{
			var realtimePlayer = new RealtimePlayer(newMasterClient);
			// When the local player becomes master of a public room, the room's display name
			// switches to that player's default name.
			if (realtimePlayer.IsMe && Room.IsPublic())
				Room.DisplayName = realtimePlayer.DefaultRoomName();
			if (this.onMasterClientSwitched != null)
				this.onMasterClientSwitched(realtimePlayer);
			RealtimeManager.Instance.SaveActivity(REALTIME_ACTIVITY.SWITCH_MASTER, realtimePlayer.CharacterId);
		}
		public Action<RealtimePlayer> onMasterClientSwitched;
		/*
		* Callback
		*/

		public void Expel(bool skipDialog = false)
		{
			// Clearing these drops every pending handler, including ones left by an earlier
			// Disconnect or LeaveRoom, so their callbacks never run; the Disconnect below then
			// registers its own.
			this.onDisconnectedFromPhoton = null;
			this.onLeftRoom = null;
			this.Disconnect();
			if (skipDialog)
				return;
			YesNoDialogPanel.Open(TextManager.GetString("REALTIME_EXPEL_TITLE"), TextManager.Format("REALTIME_EXPEL_MESSAGE", this.RealtimeModeName()), this.OnClosedExpelDialog);
		}

		void OnClosedExpelDialog()
		{
			// Instant mode returns to the title; otherwise to the main menu.
			if (this.IsInstant())
				SceneSelector.LoadTitle();
			else
				SceneSelector.LoadMainMenu();
		}

		public void SaveChatLog(string ChatType, string Message)
		{
			var webAPIManager = WebAPIManager.GetInstance();
			var webAPI = webAPIManager.WebAPI;
			var apiI = webAPI.Interface;
			var time = UnixTime.ToUnixTime(WebAPIManager.GetInstance().WebAPI.ServerTime);

			// Reading Room here creates the room object if needed, so the room field used below is
			// not null.
			var otherMemberIds = this.Room.OtherMemberIds(this.Player.CharacterId);
			var task = apiI.SaveRealtimeChatLogAsync(
				room.Name, room.DisplayName, room.CreatorCharacterId, room.RoomStateForBigQuery, room.BattleId, Player.CharacterId, time, ChatType, Message, otherMemberIds
			)
				.OnComplete((t) =>
				{
					// Only an explicit false expels, with a dialog; a missing InSession value does
					// nothing.
					if (t.Result.InSession.HasValue && !t.Result.InSession.Value)
					{
						this.Expel(false);
					}
				})
			;
			// The lambda re-runs the whole method, so time and member ids are computed again.
			webAPI.StartTask(task, () => this.SaveChatLog(ChatType, Message), false, true);
		}

		public void SaveActivity(REALTIME_ACTIVITY activityType, int characterId, Action<bool> complete = null, string param1 = "", string param2 = "", string param3 = "")
		{
			var webAPIManager = WebAPIManager.GetInstance();
			var webAPI = webAPIManager.WebAPI;
			var apiI = webAPI.Interface;

			string roomName = null, roomDisplayName = null;
			int? roomCreatorCharacterId = null, roomStateForBigQuery = null, roomBattleId = null;
			// Room fields stay null when no room object exists yet.
			if (this.room != null)
			{
				roomName = this.room.Name;
				roomDisplayName = this.room.DisplayName;
				roomCreatorCharacterId = this.room.CreatorCharacterId;
				roomStateForBigQuery = this.room.RoomStateForBigQuery;
				roomBattleId = this.room.BattleId;
			}

			var task = apiI.SaveRealtimeActivityAsync(
				roomName, roomDisplayName, roomCreatorCharacterId, roomStateForBigQuery, roomBattleId, characterId, param1, param2, param3, activityType.ToString()
			)
				.OnComplete((t) =>
				{
					// Without a callback, only an explicit InSession false expels, with a dialog.
					// With one, the callback decides: InSession null or false passes false, and
					// true passes true.
					if (complete == null)
					{
						if (t.Result.InSession.HasValue && !t.Result.InSession.Value)
						{
							this.Expel(false);
						}
					}
					else
					{
						complete(t.Result.InSession.HasValue && t.Result.InSession.Value);
					}
				})
			;
			// The lambda captures every argument, so a re-run sends the same activity again.
			webAPI.StartTask(task, () => this.SaveActivity(activityType, characterId, complete, param1, param2, param3), true, true);
		}

		/**
		* 匿名トライアル用：アイデンティティライトなモードかとうか
		*/
		public bool IsInstant()
		{
			// Character id 0 is the only value treated as instant.
			var characterId = WebAPIManager.GetInstance().CharacterInfo.Id;
			return (characterId == 0);
		}
	
		private string RealtimeModeName()
		{
			// Chooses the text key for the mode name shown in the expel message.
			string key = "REALTIME_MODE_NAME";
			if (this.IsInstant())
				key = "INSTANT_REALTIME_MODE_NAME";
			return TextManager.GetString(key);
		}
	}
}
