using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ExitGames.Client.Photon;
using Eagle;
using Eagle.Realtime;
using IxreLix.Network;

/// <summary>
/// The realtime room scene: the members in their slots (the master orders them by when they entered)
/// on the HUD's cards and podiums and in the room chat, the hole set the master chooses, and the battle
/// the master starts, which every member then plays in GolfCourse. Back from a battle, the room shows
/// the ranks and rewards.
/// </summary>
public class RealtimeRoomController : Photon.MonoBehaviour {

	[SerializeField]
	GameObject hudPrefab;

	RealtimeRoomHUD hud;

	/// <summary>The members in their slots; the HUD, its avatar list and the chat hold this same list.</summary>
	readonly List<RealtimePlayer> members = new List<RealtimePlayer> ();

	void Awake ()
	{
		hud = (Instantiate (hudPrefab) as GameObject).GetComponent<RealtimeRoomHUD> ();
	}

	void Start ()
	{
		SceneSelector.CloseNowLoading ();
		// Resumes the message queue that the lobby paused before the scene change.
		PhotonNetwork.isMessageQueueRunning = true;

		RealtimeRoom room = RealtimeManager.Instance.Room;
		hud.OnClickStartButton += StartBattle;
		hud.OnClickLeaveButton += Leave;
		hud.OnReloadMember += () => hud.OnEnter (members);
		hud.OnClickHoleSelectButton = data => room.RealtimeHoleSetCode = data.code;
		room.onHoleSetChanged += hud.OnHoleSetChanged;
		room.onStateChanged += OnStateChanged;
		room.onDisplayNameChanged += hud.UpdateRoomName;
		RealtimeManager.Instance.onMasterClientSwitched += OnMasterClientSwitched;
		RealtimeManager.Instance.onPhotonCustomRoomPropertiesChanged += OnRoomPropertiesChanged;
		FindObjectOfType<RealtimeChatUI> ().PlayerList = members;

		UpdateMembers ();
		bool isResult = members.Any (m => m != null && m.HasResult ());
		if (isResult) {
			hud.OnEnterAsResult (members);
		} else {
			hud.OnEnter (members);
		}
		hud.InitHoleSelectPanel (room.RealtimeHoleSetCode);
		if (PhotonNetwork.isMasterClient) {
			hud.EnableMasterUI (isResult);
		}
	}

	void OnDestroy ()
	{
		// The room and the manager outlive the scene.
		RealtimeRoom room = RealtimeManager.Instance.Room;
		room.onHoleSetChanged -= hud.OnHoleSetChanged;
		room.onStateChanged -= OnStateChanged;
		room.onDisplayNameChanged -= hud.UpdateRoomName;
		RealtimeManager.Instance.onMasterClientSwitched -= OnMasterClientSwitched;
		RealtimeManager.Instance.onPhotonCustomRoomPropertiesChanged -= OnRoomPropertiesChanged;
	}

	/// <summary>
	/// The master writes the order (by entry time) for everyone; each member reads the members from it.
	/// </summary>
	void UpdateMembers ()
	{
		RealtimeRoom room = RealtimeManager.Instance.Room;
		if (PhotonNetwork.isMasterClient) {
			room.FixOrderedPlayerList (PhotonNetwork.playerList.Select (p => new RealtimePlayer (p)).OrderBy (p => p.EnterRoomTime).ToList ());
		}
		members.Clear ();
		members.AddRange (room.PullOrderedPlayerList ());
	}

	void OnPhotonPlayerConnected (PhotonPlayer player)
	{
		UpdateMembers ();
		hud.OnMemberEnter ();
		ShowFioMessage (RealtimeChatUI.FioMessageType.JoinMember, player);
	}

	void OnPhotonPlayerDisconnected (PhotonPlayer player)
	{
		UpdateMembers ();
		hud.OnMemberExit (new RealtimePlayer (player).UserId, player.name);
		ShowFioMessage (RealtimeChatUI.FioMessageType.LeaveMember, player);
	}

	void ShowFioMessage (RealtimeChatUI.FioMessageType type, PhotonPlayer player)
	{
		FindObjectOfType<RealtimeChatUI> ().ShowFioMessage (type, player.name, PhotonNetwork.room.playerCount);
	}

	/// <summary>The master's new order reaches the other members.</summary>
	void OnRoomPropertiesChanged (Hashtable properties)
	{
		if (properties.ContainsRoomPropertyKey (RoomProperty.OrderedUserIdList) && !PhotonNetwork.isMasterClient) {
			UpdateMembers ();
			hud.OnMemberEnter ();
		}
	}

	void OnMasterClientSwitched (RealtimePlayer master)
	{
		if (master.IsMe) {
			UpdateMembers ();
			hud.OnMemberEnter ();
			hud.EnableMasterUI ();
		}
	}

	void Leave ()
	{
		if (RealtimeManager.Instance.IsInstant ()) {
			RealtimeManager.Instance.LeaveInstantRoomAndLoadTitle ();
		} else {
			RealtimeManager.Instance.LeaveRoomAndLoadLobby ();
		}
	}

	/// <summary>
	/// The master's start: the server opens the battle over the chosen hole set (a random set picks one
	/// of the sets), each hole's cup position and wind are drawn into the room, and the room goes to
	/// Playing with the members in their slots.
	/// </summary>
	void StartBattle ()
	{
		RealtimeRoom room = RealtimeManager.Instance.Room;
		REALTIME_HOLE_SET_DATA set = MasterDataManager.Instance.Get<RealtimeHoleSetTable> ().Get (room.RealtimeHoleSetCode);
		int holeSetCode = set.random ? set.SamplingHoleSetCode (RealtimeManager.Instance.IsInstant ()) : set.code;
		REALTIME_HOLE_DATA holes = MasterDataManager.Instance.Get<RealtimeHoleTable> ().Get (holeSetCode);
		List<int> ids = room.MemberIdList ();
		WebAPI webAPI = WebAPIManager.GetInstance ().WebAPI;
		var task = webAPI.Interface.CreateAndStartRealtimeBattleAsync (room.Name, room.DisplayName, room.CreatorCharacterId, room.RoomStateForBigQuery, null,
			RealtimeManager.Instance.Player.CharacterId, holeSetCode, holes.difficulty, holes.max_hole_number, ids[0], ids[1], ids[2], ids[3]).OnComplete (t => {
			if (!t.IsCompleted) {
				return;
			}
			if (t.Result.InSession.HasValue && !t.Result.InSession.Value) {
				RealtimeManager.Instance.Expel ();
				return;
			}
			for (int holeNumber = 1; holeNumber <= holes.max_hole_number; holeNumber++) {
				room.SetPlayRecord (holeNumber, new HolePlayRecordInfo (0, 0, holes.CupPosition (holeNumber), holes.WindDirection (holeNumber), holes.WindForce (holeNumber), null));
			}
			room.RealtimeHoleSetCode = holeSetCode;
			room.StartRealtimeBattle (t.Result.RealtimeBattleId, members);
		});
		webAPI.StartTask (task, StartBattle);
	}

	/// <summary>The battle started: each member clears its last results and goes to the first hole.</summary>
	void OnStateChanged (RoomState state)
	{
		if (state != RoomState.Playing) {
			return;
		}
		RealtimeRoom room = RealtimeManager.Instance.Room;
		HolePlayRecordInfo record = room.GetPlayRecord (1);
		CharacterHoleInfo hole = new CharacterHoleInfo ();
		hole.HoleSetCode = room.RealtimeHoleSetCode;
		hole.ReplayBattleId = room.BattleId;
		hole.MasterHoleCode = room.RealtimeHoleData.master_hole_codes[0];
		hole.PlayRecordInfo = record;
		hole.GreenType = record.CupPosition;
		hole.WindAngle = record.WindDirection;
		hole.WindVelocity = record.WindForce;
		RealtimeManager.Instance.Player.ResetPlayerProperties ();
		PhotonNetwork.player.SetPlayerStateProperty (PlayerState.Playing);
		PhotonNetwork.isMessageQueueRunning = false;
		SceneSelector.LoadRealtimeBattleGolfCourse (hole);
	}
}
