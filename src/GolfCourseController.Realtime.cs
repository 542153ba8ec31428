using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Eagle;
using Eagle.Realtime;
using IxreLix.Network;
using CharacterInfo = IxreLix.Network.CharacterInfo;

/// <summary>
/// A hole of a realtime battle: every member plays it at once, each on a ball of its own (the others'
/// balls are the members' GolfPlayers here, which their own devices play). The hole starts when the
/// master sees every member waiting for it; the first cup-in starts the countdown, whose end holes out
/// those still playing; once every member has holed out the hole's result table shows, then the next
/// hole loads, or after the last the master ranks the members and everyone goes back to the room.
/// </summary>
public partial class GolfCourseController
{
	private bool realtimeHoleStarted;
	/// <summary>The gimmick of the coming shot is drawn (waiwai mode).</summary>
	private bool gimmickDrawn;
	private RealtimeCountDownTimer cupInTimer;

	/// <summary>The other members' players, by user id.</summary>
	public Dictionary<int, GolfPlayer> RealtimeMembers { get; private set; }

	/// <summary>The members' cards, name pins and balls on the HUD, and the room's events.</summary>
	private void SetupRealtime()
	{
		// Resumes the message queue that was paused for the scene change.
		PhotonNetwork.isMessageQueueRunning = true;
		RealtimeRoom room = RealtimeManager.Instance.Room;
		IList<RealtimePlayer> members = room.PullOrderedPlayerList();
		GolfCourseHUD.InitRealtimeMembersUI(members);
		RealtimeMembers = new Dictionary<int, GolfPlayer>();
		foreach (RealtimePlayer member in members.Where(m => m != null))
		{
			GolfPlayer player = member.IsMe ? Player : CreateRealtimeMember(member);
			if (!member.IsMe)
			{
				RealtimeMembers.Add(member.UserId, player);
			}
			GolfCourseHUD.SetBallTransformToRealtimeUI(member.UserId, player.GolfBall.transform);
		}
		// The gimmicks this member's shot takes show on its card.
		Invoker.onInvoke += codes => RealtimeManager.Instance.Player.GimmickCodes = codes;
		room.onStartHole += OnRealtimeStartHole;
		room.onCupInTimeChanged += OnCupInTimeChanged;
		room.onStateChanged += OnRealtimeStateChanged;
	}

	private GolfPlayer CreateRealtimeMember(RealtimePlayer member)
	{
		CharacterInfo character = new CharacterInfo();
		character.Id = member.CharacterId;
		character.Name = member.Name;
		character.Gender = (int)member.Gender;
		GameObject avatar = CreateAvatar(avatarPath, member.Gender);
		avatar.tag = "RealtimeAvatar";
		GolfPlayer player = new GolfPlayer(CreateBall(), avatar, member.EquipmentInfo, character);
		player.Model.Controller = this;
		player.Model.GenerateAvatar(player.EquipmentInfo, null);
		return player;
	}

	private void OnDestroy()
	{
		if (RealtimeMembers == null)
		{
			return;
		}
		// The room outlives the scene.
		RealtimeRoom room = RealtimeManager.Instance.Room;
		room.onStartHole -= OnRealtimeStartHole;
		room.onCupInTimeChanged -= OnCupInTimeChanged;
		room.onStateChanged -= OnRealtimeStateChanged;
	}

	/// <summary>Before the hole starts, this member waits for the others (the master starts it).</summary>
	private bool WaitForRealtimeStart()
	{
		if (realtimeHoleStarted)
		{
			RealtimeMenu.SetState(RealtimeMenuUI.State.Go);
			return false;
		}
		RealtimeMenu.SetState(RealtimeMenuUI.State.Wait);
		PhotonNetwork.player.SetPlayerStateProperty(PlayerState.WaitStart);
		return true;
	}

	private void OnRealtimeStartHole()
	{
		realtimeHoleStarted = true;
		PhotonNetwork.player.SetPlayerStateProperty(PlayerState.Playing);
		OnStartHole();
	}

	/// <summary>
	/// The master starts the hole once every member waits for it; a member's changes show on its card.
	/// </summary>
	private void OnPhotonPlayerPropertiesChanged(object[] playerAndProperties)
	{
		if (RealtimeMembers == null)
		{
			return;
		}
		GolfCourseHUD.UpdateRealtimeMemberUI(new RealtimePlayer((PhotonPlayer)playerAndProperties[0]));
		RealtimeRoom room = RealtimeManager.Instance.Room;
		if (PhotonNetwork.isMasterClient && !room.WasStartedHole && PhotonNetwork.playerList.All(p => p.GetPlayerStateProperty() == PlayerState.WaitStart))
		{
			room.StartHole();
		}
	}

	private void OnPhotonPlayerDisconnected(PhotonPlayer player)
	{
		if (RealtimeMembers != null)
		{
			GolfCourseHUD.DeactivateRealtimeMemberUI(new RealtimePlayer(player));
		}
	}

	/// <summary>This member holed out (or gave up): its scores go to the room, and the cup-in is declared.</summary>
	private void RealtimeHoleOut()
	{
		RealtimePlayer me = RealtimeManager.Instance.Player;
		me.UpdateCurrentHoleScores(GolfEngine.Scorerer, CharacterHoleInfo.CurrentHoleSetIndex);
		me.UpdateTotalScores(GolfEngine.Scorerer, CharacterHoleInfo);
		me.CupIn();
		RealtimeManager.Instance.Room.DeclareCupIn();
	}

	/// <summary>The first cup-in counts down the hole's time limit.</summary>
	private void OnCupInTimeChanged(double cupInTime)
	{
		if (cupInTimer != null)
		{
			return;
		}
		cupInTimer = gameObject.AddComponent<RealtimeCountDownTimer>();
		cupInTimer.StartTimeSec = cupInTime;
		cupInTimer.CountDownTimeSec = RealtimeManager.Instance.Room.CurrentHoleCountdownLimit;
		cupInTimer.OnUpdateTime += RealtimeMenu.SetCupInCountDownTime;
		cupInTimer.OnTimeUp += OnCupInTimeUp;
		RealtimeMenu.SetState(RealtimeMenuUI.State.CupInCountDown);
		cupInTimer.StartTimer();
	}

	/// <summary>Time is up: a member still playing holes out at double par.</summary>
	private void OnCupInTimeUp()
	{
		cupInTimer.StopTimer();
		RealtimeMenu.SetState(RealtimeMenuUI.State.Hide);
		if (state != TurnState.HoleOut && state != TurnState.None)
		{
			GolfEngine.Scorerer.TimeUp();
			HoleOut();
		}
	}

	/// <summary>Once every member has holed out, the hole's result table, then the hole is finished.</summary>
	private IEnumerator FinishRealtimeHole()
	{
		while (!RealtimeManager.Instance.Room.AllStartingMemberStateIsCupIn())
		{
			yield return null;
		}
		GolfCourseHUD.ShowRealtimeBattleResultUI(() =>
		{
			int holeIndex = CharacterHoleInfo.CurrentHoleSetIndex;
			FinishHole();
			if (CharacterHoleInfo.CurrentHoleSetIndex != holeIndex)
			{
				PhotonNetwork.isMessageQueueRunning = false;
				SceneSelector.LoadRealtimeBattleGolfCourse(CharacterHoleInfo);
			}
		});
	}

	/// <summary>The battle is over (the master has ranked it): back to the room, which shows the result.</summary>
	private void OnRealtimeStateChanged(RoomState roomState)
	{
		if (roomState == RoomState.Waiting)
		{
			PhotonNetwork.isMessageQueueRunning = false;
			SceneSelector.LoadRealtimeRoom();
		}
	}
}
