using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Eagle;
using Eagle.Realtime;
using IxreLix.Network;
using CharacterInfo = IxreLix.Network.CharacterInfo;

/// <summary>
/// The play loop of a hole (the course scene's "Controller", enabled by GolfCourseLoader once the course,
/// HUD and effects are in place): it tees up the ball and the players, starts the hole through the game
/// mode, and plays turn by turn: the address, the shot gauge (the HUD forwards its messages), the swing and
/// impact, the ball's flight on the physics, the result and its play points, penalties, until the ball is
/// holed (or the stroke limit or the time is reached), then scores the hole and finishes it through the
/// game mode. A replayed opponent plays its recorded shots in turn.
/// </summary>
public partial class GolfCourseController : MonoBehaviour
{
	private enum TurnState
	{
		None,
		Appearance,
		Address,
		Gauge,
		Swing,
		Flying,
		Result,
		HoleOut,
	}

	private static readonly string golfBallPath = "GolfCourseObjects/GolfBall";
	private static readonly string avatarPath = "GolfCourseObjects/Avatar";

	/// <summary>How long the hole's title shows before the first address.</summary>
	private static readonly float appearanceTime = 3f;

	/// <summary>A ball resting on the green this close to the cup is putted in by itself.</summary>
	private static readonly float autoPuttDistance = 0.3f;

	/// <summary>Spin (radians a second) a ball gets for each point of spin power.</summary>
	private static readonly float spinPerPower = 15f;

	/// <summary>The pause after a shot's result before the next address.</summary>
	private static readonly float nextTurnWait = 1f;

	private GolfCourseGameMode gameMode;
	private TurnState state = TurnState.None;
	private GolfPlayer turnPlayer;
	private Eagle.UI.ShotStatus pendingShot;
	private ShotRecord currentRecord;
	private Vector2 appliedSpinDir;
	private int appliedSpinPower;
	private BallBehaviour ghostBall;
	private bool isTimeUp;
	private bool skillUsed;

	#region 参照

	public CharacterHoleInfo CharacterHoleInfo { get; set; }
	public GolfCourse GolfCourse { get; set; }
	public CameraSelector CameraRoot { get; set; }
	public GameObject HoleMiniMapPrefab { get; set; }
	public HoleRingRoot HoleRingRoot { get; set; }
	public Sounds.SoundLoader GolfCourseBGM { get; set; }
	public Sounds.SoundLoader GreenChanceBGM { get; set; }
	public ShotRecorder ShotRecorder { get; set; }
	public ShotRecordPlayer ShotRecordPlayer { get; set; }
	public HeightGridController HeightGrid { get; set; }
	public CupPositionMarker CupPositionMarker { get; set; }
	public GolfCourseHUD GolfCourseHUD { get; set; }
	public GimmickInvoker Invoker { get; set; }
	public OneShotEffect OneShotEffect { get; set; }
	public SkillEffect SkillEffect { get; set; }
	public GolfCourseResultEffect ResultEffect { get; set; }
	public RealtimeMenuUI RealtimeMenu { get; set; }
	public CountDownTimer TrialCountDownTimer { get; set; }

	/// <summary>The live player.</summary>
	public GolfPlayer Player { get; private set; }

	/// <summary>The live player and, in a replay battle, the replayed opponent.</summary>
	public List<GolfPlayer> PlayerList { get; private set; }

	#endregion

	private void Awake()
	{
		// The HUD reads the hole from the controller in its Awake, before this component is enabled.
		CharacterHoleInfo = SharedObjectManager.Get<CharacterHoleInfo>();
		PlayerList = new List<GolfPlayer>();
	}

	private void Start()
	{
		HOLE_DATA holeData = CharacterHoleInfo.GetHoleData();
		GolfCourse.IsHardMode = holeData.IsHard();

		WebAPIManager api = WebAPIManager.GetInstance();
		BallBehaviour ball = CreateBall();
		GameObject avatar = CreateAvatar(avatarPath, (GENDER)api.CharacterInfo.Gender);
		Player = new GolfPlayer(ball, avatar, api.CharacterEquipmentInfo, api.CharacterInfo);
		Player.Invoker = Invoker;
		PlayerList.Add(Player);
		ShotRecorder.SetGolfBall(ball);

		if (CharacterHoleInfo.IsEnemyDataPresent() && (GameMode.IsReplayBattle || GameMode.IsTrialStage))
		{
			PlayerList.Add(CreateReplayPlayer(holeData));
		}

		GolfEngine.Player = Player;
		GolfEngine.Scorerer = new Scorerer(holeData, ball.transform.position);
		GolfEngine.Scorerer.GetHoleRecord().PlayerFirstMp = Player.Mp;
		UpdateWind(CharacterHoleInfo.WindVelocity, CharacterHoleInfo.WindAngle);

		SetupHUD();
		if (GameMode.IsRealtimeBattle)
		{
			SetupRealtime();
		}
		if (Player.IsNightmarePlayer)
		{
			UpdateNightmareStrokeCount(0);
		}
		foreach (GolfPlayer player in PlayerList)
		{
			player.GolfBall.onShotFinished += OnBallShotFinished;
			player.onUpdateEstimatedLandingPoint += OnUpdateEstimatedLandingPoint;
			player.Model.Controller = this;
		}
		if (CupPositionMarker != null)
		{
			CupPositionMarker.SetCupPosition(GolfCourse.CupPosition);
		}
		if (HoleRingRoot != null)
		{
			HoleRingRoot.onHitHoleRing += OnHitHoleRing;
		}

		gameMode = GolfCourseGameMode.CreateInstance(this);
		StartCoroutine(GenerateAvatars(() => gameMode.StartHole(OnStartHole)));
	}

	private void FixedUpdate()
	{
		if (state == TurnState.Flying && !turnPlayer.IsReplay)
		{
			ApplyBallSpin();
		}
	}

	#region 準備

	private BallBehaviour CreateBall()
	{
		GameObject ballObject = Instantiate(Resources.Load(golfBallPath), GolfCourse.TeePosition.position, Quaternion.identity) as GameObject;
		BallBehaviour ball = ballObject.GetComponent<BallBehaviour>();
		ball.SetShotPosition(GolfCourse.TeePosition.position);
		return ball;
	}

	private GameObject CreateAvatar(string path, GENDER gender)
	{
		GameObject avatar = Instantiate(Resources.Load(path)) as GameObject;
		avatar.GetComponent<AvatarModel>().Gender = gender;
		return avatar;
	}

	/// <summary>The opponent whose recorded play is replayed, on a ball of its own at the tee.</summary>
	private GolfPlayer CreateReplayPlayer(HOLE_DATA holeData)
	{
		CharacterInfo me = WebAPIManager.GetInstance().CharacterInfo;
		CharacterInfo opponent = new CharacterInfo();
		opponent.Id = CharacterHoleInfo.PlayRecordInfo.CharacterId;
		opponent.Gender = me.Gender;
		opponent.Mp = me.PrefsMp;
		BallBehaviour ball = CreateBall();
		GameObject avatar = CreateAvatar(avatarPath, (GENDER)opponent.Gender);
		GolfPlayer player = new GolfPlayer(ball, avatar, WebAPIManager.GetInstance().CharacterEquipmentInfo, opponent);
		player.ReplayData = new ReplayData(CharacterHoleInfo.PlayRecordInfo, holeData);
		return player;
	}

	/// <summary>Builds every player's avatar, then goes on.</summary>
	private IEnumerator GenerateAvatars(Action onGenerated)
	{
		int remaining = PlayerList.Count;
		foreach (GolfPlayer player in PlayerList)
		{
			GolfPlayer p = player;
			p.Model.GenerateAvatar(p.EquipmentInfo, () =>
			{
				RegisterAvatarAnimationEvent(p.Model);
				remaining--;
			});
		}
		while (remaining > 0)
		{
			yield return null;
		}
		onGenerated();
	}

	private void SetupHUD()
	{
		GolfCourseHUD.SetCameraRoot(CameraRoot);
		GolfCourseHUD.Player = Player;
		GolfCourseHUD.SetHeightGridController(HeightGrid);
		GolfCourseHUD.SetHoleMiniMap(HoleMiniMapPrefab);
		GolfCourseHUD.SetHoleInfo(CharacterHoleInfo);
		if (GameMode.IsReplayBattle || (GameMode.IsTrialStage && CharacterHoleInfo.IsEnemyDataPresent()))
		{
			GolfCourseHUD.SetPlayerInfo(PlayerList, CharacterHoleInfo);
		}
		else
		{
			GolfCourseHUD.SetSinglePlayerInfo(Player);
		}
		GolfCourseHUD.SetPlayerRotationUIEventReceiver(null, OnRotation, OnMoveLandingPoint, null);
		GolfCourseHUD.AddFirstTouchScreenEventReceiver(OnFirstTouchScreen);
		if (GameMode.IsTrialStage)
		{
			TrialCountDownTimer = gameObject.AddComponent<CountDownTimer>();
			TRIAL_STAGE_DATA stage = CharacterHoleInfo.GetTrialStage();
			TrialCountDownTimer.EndTime = stage.GetClearTimeLimitSeconds();
			GolfCourseHUD.SetupTrialStageObjectiveUI(TrialCountDownTimer);
		}
		CameraRoot.onCameraChanged += OnCameraChanged;
	}

	/// <summary>The swing's impact (the avatar animation's event) hits the ball.</summary>
	public void RegisterAvatarAnimationEvent(AvatarModel model)
	{
		AvatarAnimation animation = model.GetComponent<AvatarAnimation>();
		animation.onImpact -= OnAvatarImpact;
		animation.onImpact += OnAvatarImpact;
	}

	#endregion

	#region ホールの進行

	/// <summary>The game mode started the hole (the server knows of it): the hole's title, then the first turn.</summary>
	private void OnStartHole()
	{
		SceneSelector.CloseNowLoading();
		if (GameMode.IsRealtimeBattle && WaitForRealtimeStart())
		{
			return;
		}
		state = TurnState.Appearance;
		if (GolfCourseBGM != null)
		{
			GolfCourseBGM.Play(1f);
		}
		foreach (GolfPlayer player in PlayerList)
		{
			player.SetupAppearance();
			player.SetAvatarVisible(!player.IsReplay);
		}
		Invoker.SetAppearanceCamera();
		GolfCourseHUD.ShowHoleSetStartInfo(CharacterHoleInfo, PlayerList);
		if (TrialCountDownTimer != null)
		{
			TrialCountDownTimer.StartTimer();
		}
		Invoke("FinishAppearance", appearanceTime);
	}

	/// <summary>A touch during the hole's title skips it; during a replayed shot it skips to the end.</summary>
	private void OnFirstTouchScreen()
	{
		if (state == TurnState.Appearance)
		{
			CancelInvoke("FinishAppearance");
			FinishAppearance();
		}
		else if (state == TurnState.Flying && turnPlayer != null && turnPlayer.IsReplay)
		{
			ShotRecordPlayer.Skip();
		}
	}

	private void FinishAppearance()
	{
		if (state != TurnState.Appearance)
		{
			return;
		}
		GolfCourseHUD.ShowHoleInfo();
		StartTurn();
	}

	/// <summary>The player who plays next: farthest from the cup among those still playing.</summary>
	private GolfPlayer NextPlayer()
	{
		return PlayerList
			.Where(p => !IsFinished(p))
			.OrderByDescending(p => p.GolfBall.RemainDistance)
			.ThenBy(p => p.IsReplay ? 1 : 0)
			.FirstOrDefault();
	}

	private bool IsFinished(GolfPlayer player)
	{
		if (player.IsReplay)
		{
			return !player.ReplayData.HasNextShot();
		}
		return player.GolfBall.IsCupIn() || player.IsOverLimitScore() || isTimeUp || (player.IsNightmarePlayer && CharacterHoleInfo.NightmareStageResultData.isStageFailed);
	}

	private void StartTurn()
	{
		turnPlayer = NextPlayer();
		if (turnPlayer == null)
		{
			FinishHole();
			return;
		}
		GolfEngine.Player = turnPlayer;
		foreach (GolfPlayer player in PlayerList)
		{
			player.SetGolfBallVisible(true);
			player.SetAvatarVisible(player == turnPlayer);
		}

		if (turnPlayer.IsReplay)
		{
			StartReplayTurn();
			return;
		}
		if (Invoker.IsGimmickMode() && !gimmickDrawn)
		{
			DrawGimmick();
			return;
		}
		gimmickDrawn = false;

		state = TurnState.Address;
		// The last shot's gimmicks give back what they took for it (the gear), then this shot's act.
		Invoker.WaitForReadyAvatar();
		Invoker.Invoke();
		Invoker.ReadyForPlayer();
		Player.OnPreparePlayerShot();
		Player.AutoSelectShotStatus();
		Invoker.PreparePlayerShot();
		Invoker.ForceInvokeSkill();
		Invoker.ForceCurve();
		Player.SetGolfClubVisible(true);
		Player.CheckPlayerParamConsistency();

		GolfCourseHUD.SetPlayerStroke(GolfEngine.Scorerer.StrokeCount + 1);
		if (Player.GolfBall.IsOnGreen() && GreenChanceBGM != null && GolfEngine.Scorerer.GetHoleScore() < 0)
		{
			GreenChanceBGM.Play(1f);
			GolfCourseHUD.ShowChanceNotice(GolfEngine.Scorerer.GetHoleScore() + 1);
		}
		CameraRoot.SendMessage("OnPlayerAddress");
	}

	private void OnCameraChanged(CameraSelector.CameraMode mode)
	{
		if (Player != null && Player.Model != null)
		{
			Player.Model.OnCameraChanged(mode);
		}
	}

	private void OnUpdateEstimatedLandingPoint(GolfPlayer player)
	{
		if (player != Player)
		{
			return;
		}
		if (HeightGrid != null)
		{
			HeightGrid.OnUpdateEstimatedLandingPoint(player);
		}
		GolfCourseHUD.CheckLandInfoApproachMode();
	}

	#endregion

	#region プレイヤー操作

	private void OnRotation(float degree)
	{
		if (state != TurnState.Address)
		{
			return;
		}
		Player.RotateShotAngle(degree);
		GolfCourseHUD.UpdateCupHeight();
	}

	/// <summary>Moves the landing point along the aim: the assisted power follows the new distance.</summary>
	private void OnMoveLandingPoint(float length)
	{
		if (state != TurnState.Address)
		{
			return;
		}
		float distance = Player.CurrentClub.ShotBallDistance(Player.GolfBall.BallKind);
		if (distance <= 0f)
		{
			return;
		}
		Player.AssistedShotPower = Mathf.Clamp01(Player.AssistedShotPower + length / distance);
		Player.UpdateEstimatedLandingPoint();
	}

	/// <summary>Message from the HUD's club table.</summary>
	private void SelectGolfClub(GolfClubEnum golfClub)
	{
		Player.SetGolfClub(golfClub, true);
		Player.UpdateShotAssist(Player.EstimatedLandingPoint, Player.CurrentClub);
		Player.UpdateEstimatedLandingPoint();
	}

	public void OnChangeShotCurveType(SHOT_CURVE_DATA type)
	{
		Player.ShotCurveType = type;
		Player.UpdateEstimatedLandingPoint();
	}

	/// <summary>The player chose a skill for the next shot; one the player cannot use is not set.</summary>
	public void SelectUseSkill(SkillInfo skill)
	{
		if (skill != null && !skill.IsEmpty && !Player.CanUseSkill(skill))
		{
			return;
		}
		Player.SetSkill(skill);
		GolfCourseHUD.SetSkillIcon(skill ?? SkillInfo.Empty);
		GolfCourseHUD.OnChangeSkillSelect(skill ?? SkillInfo.Empty);
		GolfCourseHUD.SetShotGaugeNiceShotRange(GolfEngine.GetNiceShotRange(Player));
		Player.UpdateEstimatedLandingPoint();
	}

	/// <summary>The skill button used a counted skill: its effect now, one count less.</summary>
	public void UseSkillCount()
	{
		if (Player.SkillCountRemain <= 0)
		{
			return;
		}
		if (Player.GetSkillSet(SkillKind.WindDirectionReset) != null)
		{
			UpdateWind(0f, CharacterHoleInfo.WindAngle);
		}
		if (Player.GetSkillSet(SkillKind.WindTailWind) != null)
		{
			UpdateWind(GolfEngine.WindVelocity, Player.GolfBall.ShotAngle);
		}
		if (Player.GetSkillSet(SkillKind.PuttingLine) != null)
		{
			SetShotGuideEnable(true);
		}
		Player.UseSkillCount();
	}

	/// <summary>Sets the wind (velocity, and angle in degrees from +Z about +Y) for the course and the HUD.</summary>
	public void UpdateWind(float velocity, float angle)
	{
		GolfEngine.WindVelocity = velocity;
		GolfEngine.WindDirection = Quaternion.AngleAxis(angle, Vector3.up) * Vector3.forward;
		foreach (GolfPlayer player in PlayerList)
		{
			player.GolfBall.SetupWindStatus(GolfEngine.WindDirection, velocity);
			player.GolfBall.WindForce = GolfEngine.WindForce;
		}
		GolfCourseHUD.InitWindParameter(angle, velocity);
		CourseWindEffect windEffect = FindObjectOfType<CourseWindEffect>();
		if (windEffect != null)
		{
			windEffect.UpdateWind(velocity, angle);
		}
	}

	/// <summary>Shows (or removes) the ghost ball that flies the assisted shot ahead of the real one.</summary>
	private void SetShotGuideEnable(bool enable)
	{
		if (ghostBall != null)
		{
			Destroy(ghostBall.gameObject);
			ghostBall = null;
		}
		if (!enable || Player == null)
		{
			return;
		}
		ghostBall = Player.GolfBall.CreateGhost(Player.ShotLineRenderTime);
		GolfPlayer ghostPlayer = new GolfPlayer(ghostBall, null, Player.EquipmentInfo, Player.CharacterInfo);
		ghostPlayer.SetGolfClub(Player.CurrentClub.Club);
		ghostPlayer.ShotCurveType = Player.ShotCurveType;
		ghostBall.ShotAngle = Player.GolfBall.ShotAngle;
		GolfEngine.Shoot(ghostPlayer, Player.AssistedShotPower, 0f, null);
	}

	#endregion

	#region ショット

	/// <summary>Message: the gauge started; the avatar steps into the swing.</summary>
	private void OnShotGaugeStart()
	{
		if (state != TurnState.Address)
		{
			return;
		}
		state = TurnState.Gauge;
		SetShotGuideEnable(false);
		GolfCourseHUD.DisableAddressUICollisions();
		Player.Avatar.SendMessage("SetMotionStep", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>Message: the power is chosen; the avatar holds the top of its take-back until the impact.</summary>
	private void OnSelectShotGaugePower()
	{
	}

	/// <summary>Message: the gauge was cancelled; back to the address.</summary>
	private void OnShotGaugeCancel()
	{
		if (state != TurnState.Gauge)
		{
			return;
		}
		state = TurnState.Address;
		GolfCourseHUD.EnableAfterShotUICollisions();
		Player.OnPreparePlayerShot();
	}

	/// <summary>Message: the impact is chosen; the swing, whose impact hits the ball (OnAvatarImpact).</summary>
	private void OnShotGaugeFinish(Eagle.UI.ShotStatus status)
	{
		if (state != TurnState.Gauge && state != TurnState.Address)
		{
			return;
		}
		state = TurnState.Swing;
		pendingShot = status;
		SetShotGuideEnable(false);
		if (Player.UseSkill != null && !Player.UseSkill.IsEmpty && Player.CanUseSkill(Player.UseSkill))
		{
			StartCoroutine(UseSkillAndSwing());
			return;
		}
		if (Player.UseSkill != null && !Player.CanUseSkill(Player.UseSkill))
		{
			Player.ClearSkill();
		}
		Swing();
	}

	private IEnumerator UseSkillAndSwing()
	{
		Player.UseSkillMp();
		skillUsed = true;
		yield return StartCoroutine(GolfCourseHUD.ShowCutIn(Player.UseSkill, false));
		if (SkillEffect != null)
		{
			SkillEffect.Play(Player);
		}
		Swing();
	}

	private void Swing()
	{
		Player.OnSwing();
		Player.Avatar.GetComponent<AvatarAnimation>().Swing();
	}

	/// <summary>The swing reached the ball: the shot is recorded and the ball launched.</summary>
	private void OnAvatarImpact()
	{
		if (state != TurnState.Swing || turnPlayer == null || turnPlayer.IsReplay)
		{
			return;
		}
		Eagle.UI.ShotStatus status = pendingShot;
		pendingShot = null;
		Scorerer scorerer = GolfEngine.Scorerer;
		BallBehaviour ball = Player.GolfBall;
		ShotImpactType impactType = GolfEngine.GetImpactType(Player, status.Position);
		GolfEngine.GroundEffect groundEffect = GolfEngine.GroundEffect.Of(ball.FixedGroundType);

		scorerer.AddShotRecord();
		currentRecord = scorerer.SetShotRecord(Player, status.Power, status.Position, ImpactRate(status.Position),
			impactType, Player.ShotCurveType, Player.UseSkill, groundEffect);
		if (skillUsed)
		{
			scorerer.AddSkillPlayPoint(Player.UseSkill);
			skillUsed = false;
		}

		Player.OnImpact();
		Invoker.ImpactBall();
		appliedSpinDir = Vector2.zero;
		appliedSpinPower = 0;
		state = TurnState.Flying;
		GolfEngine.Shoot(Player, status.Power, status.Position, currentRecord);
		CameraRoot.SendMessage("OnWatchShot");

		if (OneShotEffect != null)
		{
			OneShotEffect.PlayImpact(ball.transform.position, impactType);
		}
		if (impactType == ShotImpactType.Nice)
		{
			GolfCourseHUD.ShowNiceShotLabel();
		}
		GolfCourseHUD.SetAfterShotUIActive(!Player.CurrentClub.IsPutter());
		GolfCourseHUD.EnableAfterShotUICollisions();
	}

	/// <summary>How close the impact was to the centre, 1 at the centre and 0 at the end of the gauge.</summary>
	private static float ImpactRate(float impactPoint)
	{
		return 1f - Mathf.Clamp01(Mathf.Abs(impactPoint));
	}

	/// <summary>A flick on the spin UI spins the flying ball: up is top spin, down back spin, sideways a curve.</summary>
	private void ApplyBallSpin()
	{
		IBallSpin spin = GolfCourseHUD.GetBallSpin();
		if (spin.SpinPower == appliedSpinPower && spin.SpinDir == appliedSpinDir)
		{
			return;
		}
		appliedSpinDir = spin.SpinDir;
		appliedSpinPower = spin.SpinPower;
		BallBehaviour ball = Player.GolfBall;
		float amount = appliedSpinPower * spinPerPower;
		Vector3 local = new Vector3(appliedSpinDir.y * amount, appliedSpinDir.x * amount, 0f);
		ball.rigidbody.angularVelocity = ball.ShotRotation * local;
	}

	/// <summary>A player's ball came to rest.</summary>
	private void OnBallShotFinished(BallBehaviour ball)
	{
		if (ball.IsGhost || state != TurnState.Flying || turnPlayer == null || ball != turnPlayer.GolfBall || turnPlayer.IsReplay)
		{
			return;
		}
		state = TurnState.Result;
		Scorerer scorerer = GolfEngine.Scorerer;
		ShotRecord record = scorerer.SetShotResult(ball);
		IBallSpin spin = GolfCourseHUD.GetBallSpin();
		scorerer.SetBallSpinPower(spin.SpinDir, spin.SpinPower);
		GolfEngine.FinishShot(record);

		GolfCourseHUD.SetAfterShotUIActive(false);
		GolfCourseHUD.UpdateTrialStageObjective(true);
		PlayPoint.ResetPointGainRatio();

		if (ball.IsPenalty)
		{
			scorerer.AddPenaltyRecord(ball.GroundType);
			ball.RevertShotPosition();
		}
		else if (record.ShotImpactType == ShotImpactType.Nice || ball.IsCupIn())
		{
			Player.RestoreMP();
			PlayPoint pp = scorerer.AddMpRecoverPlayPoint(Player, ball.IsCupIn() ? PlayPointType.CupIn : PlayPointType.NiceShot);
			if (pp != null)
			{
				StartCoroutine(GolfCourseHUD.MpRecoverHUDAnimation(Player.BeforeMp, Player.Mp - Player.BeforeMp));
			}
		}
		Player.ClearSkill();
		GolfCourseHUD.SetSkillIcon(SkillInfo.Empty);
		if (HoleRingRoot != null)
		{
			HoleRingRoot.HideByScore(scorerer.GetHoleScore());
		}
		GolfCourseHUD.SetPlayerStroke(scorerer.StrokeCount);
		if (Player.IsNightmarePlayer)
		{
			UpdateNightmareStrokeCount(scorerer.StrokeCount);
		}

		if (ball.IsCupIn())
		{
			Sounds.SE.CupIn.Play(1f);
			GolfCourseHUD.ShowShotResult(record);
			HoleOut();
			return;
		}
		if (IsFinished(Player))
		{
			HoleOut();
			return;
		}
		GolfCourseHUD.ShowShotResult(record);
		GolfCourseHUD.ShowLandFormLabel(record.GroundType);
	}

	/// <summary>
	/// A nightmare stage counts the strokes of its holes together: the HUD shows those left, and the stage
	/// fails (and the hole ends) once they reach the stage's limit.
	/// </summary>
	private void UpdateNightmareStrokeCount(int holeStrokeCount)
	{
		NightmareStageResultData stage = CharacterHoleInfo.NightmareStageResultData;
		int totalStrokeCount = stage.TotalStrokeCount + holeStrokeCount;
		GolfCourseHUD.SetNightmareStageTotalStrokeCount(totalStrokeCount);
		stage.CheckStageFailed(totalStrokeCount);
	}

	/// <summary>Message: the land form label and the play points are shown; the next turn.</summary>
	private void FinishedPlayPointPerform()
	{
		if (state != TurnState.Result)
		{
			return;
		}
		Invoke("NextTurn", nextTurnWait);
	}

	private void NextTurn()
	{
		if (state != TurnState.Result)
		{
			return;
		}
		if (TryAutoPutt())
		{
			return;
		}
		StartTurn();
	}

	/// <summary>A ball resting on the lip of the cup is putted in at once.</summary>
	private bool TryAutoPutt()
	{
		BallBehaviour ball = Player.GolfBall;
		if (turnPlayer != Player || !ball.IsOnGreen() || ball.RemainDistance > autoPuttDistance || IsFinished(Player))
		{
			return false;
		}
		Player.IsAutoPutting = true;
		Player.OnPreparePlayerShot();
		Player.SetGolfClub(GolfClubEnum.Putter);
		Player.UpdateShotAssist(GolfCourse.CupPosition, Player.CurrentClub);
		GolfCourseHUD.ShowAutoPutLabel();
		pendingShot = new Eagle.UI.ShotStatus();
		pendingShot.Position = 0f;
		pendingShot.Power = Player.AssistedShotPower;
		state = TurnState.Swing;
		OnAvatarImpact();
		ball.ForceCupInMode = true;
		Player.IsAutoPutting = false;
		return true;
	}

	#endregion

	#region リプレイ

	/// <summary>The replayed opponent plays its next recorded shot along the recorded path.</summary>
	private void StartReplayTurn()
	{
		state = TurnState.Flying;
		GolfPlayer replay = turnPlayer;
		BallBehaviour ball = replay.GolfBall;
		ShotRecord record = replay.ReplayData.NextShotRecord(ball.transform.position);
		ball.ShotAngle = record.ShotAngle;
		replay.SetGolfClub(record.GolfClub);
		replay.OnPreparePlayerShot();
		GolfCourseHUD.SetEnemyStroke(record.StrokeNumber);
		GolfCourseHUD.ReproduceShotGauge(replay.ReplayData.CurrentShotRecordInfo());
		replay.OnSwing();
		replay.OnImpact();
		ShotRecordPlayer.Play(ball, record, () => OnReplayShotFinished(replay, record), null);
		CameraRoot.SendMessage("OnWatchShot");
	}

	private void OnReplayShotFinished(GolfPlayer replay, ShotRecord record)
	{
		BallBehaviour ball = replay.GolfBall;
		ball.enabled = true;
		if (GroundTypeHelper.IsPenaltyGround(record.GroundType) && replay.ReplayData.HasNextShot())
		{
			ball.RevertShotPosition();
		}
		else
		{
			ball.SetShotPosition(ball.transform.position);
			ball.GroundType = record.GroundType;
		}
		state = TurnState.Result;
		Invoke("NextTurn", nextTurnWait);
	}

	#endregion

	#region ホール終了

	/// <summary>The live player is done: the hole's score is shown, then the mode finishes the hole.</summary>
	private void HoleOut()
	{
		state = TurnState.HoleOut;
		if (CameraRoot.IsShottableCamera())
		{
			// Time is up at the address: its UI goes as a shot's does, so no tap on it hides the hole's result.
			GolfCourseHUD.HideGUI(true);
			CameraRoot.SendMessage("OnWatchShot");
		}
		if (TrialCountDownTimer != null)
		{
			TrialCountDownTimer.StopTimer();
		}
		if (GameMode.IsRealtimeBattle)
		{
			gameMode.SavePlayRecord();
			RealtimeHoleOut();
		}
		Scorerer scorerer = GolfEngine.Scorerer;
		GolfCourseHUD.ShowHoleScoreLabel(scorerer.StrokeCount, scorerer.Score);
	}

	/// <summary>Message: the hole's score was shown; the opponent finishes its replay, then the hole ends.</summary>
	private void FinishedHoleScoreTween()
	{
		if (state != TurnState.HoleOut)
		{
			return;
		}
		if (PlayerList.Any(p => p.IsReplay && !IsFinished(p)))
		{
			state = TurnState.Result;
			StartTurn();
			return;
		}
		if (GameMode.IsRealtimeBattle)
		{
			StartCoroutine(FinishRealtimeHole());
			return;
		}
		FinishHole();
	}

	private void FinishHole()
	{
		state = TurnState.None;
		if (GameMode.IsReplayBattle)
		{
			// The battle's totals count this hole before its result is shown.
			HoleResultInfo.Add(CharacterHoleInfo.PlayRecordInfo.ToTotalData(GolfEngine.Scorerer.GetHoleRecord()));
		}
		Player.PlayResultPlayerAnimation();
		gameMode.FinishHole();
	}

	/// <summary>Time is up in a timed trial: the hole ends at double par.</summary>
	private void Update()
	{
		if (TrialCountDownTimer == null || isTimeUp || state == TurnState.HoleOut || state == TurnState.None)
		{
			return;
		}
		if (TrialCountDownTimer.EndTime > 0f && TrialCountDownTimer.RemainTime <= 0f)
		{
			isTimeUp = true;
			GolfEngine.Scorerer.TimeUp();
			HoleOut();
		}
	}

	private void OnHitHoleRing(HoleRing ring)
	{
		GolfCourseHUD.UpdateTrialStageObjective(false);
	}

	/// <summary>The next hole of the replay battle's hole set, against the opponent's play of that hole.</summary>
	public void ReplayBattleStartNextHole()
	{
		CharacterHoleInfo.StartReplayBattle();
	}

	/// <summary>The battle's result when the replay watched was the selected character's own: who won.</summary>
	public void ShowReplayBattleResultDialog()
	{
		GolfCourseHUD.ShowReplayBattleIssue();
		gameMode.PlayReplayBattleResultPerformance(GolfCourseHUD.UiCamera3d.transform);
	}

	#endregion

	#region リアルタイム

	public void LeaveRoomForcibly()
	{
		RealtimeManager.Instance.LeaveRoomAndLoadLobby();
	}

	/// <summary>Draws the next gimmick (waiwai mode); the address follows the roulette.</summary>
	public void DrawGimmick()
	{
		gimmickDrawn = true;
		Invoker.Draw(StartTurn);
	}

	/// <summary>Tells the other players of the room the gimmick this player sends them.</summary>
	public void SendGimmick(int gimmickCode)
	{
		RealtimeManager.Instance.Player.GimmickCodes = new List<int> { gimmickCode };
	}

	#endregion
}
