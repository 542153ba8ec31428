/*
 * Holds one player's state for a hole: ball, avatar, equipment-derived parameters, selected club,
 * shot angle, assisted power, MP and active skill. Parameters come from the equipment calculator
 * plus skill bonuses, and Power and Spin then pass through the Invoker's gimmick functions. Power
 * also sizes the club set, whose filtered list feeds automatic club choice. Shot assist aims the
 * ball and picks a club and power, after which the landing point is recomputed and events are
 * raised for listeners. Replays take MP, score and stroke count from ReplayData.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using UnityEngine;
using Eagle;
using IxreLix.Network;
using CharacterInfo = IxreLix.Network.CharacterInfo;
using Gimmick = Eagle.Gimmick;

public class GolfPlayer
{
	private GolfClub currentClub;
	/// <summary>
	/// Clubs the player may pick at the current lie, sorted by shot distance for the ball kind with
	/// the longest first; rebuilt by UpdateCurrentClubList and read by SelectClub and
	/// MaxDistanceGolfClub.
	/// </summary>
	private List<GolfClub> currentClubList;
	/// <summary>
	/// Fraction of full power used for the shot; UpdateAssistedShotPower clamps it to 0..1 and
	/// SetGolfClub can reset it to 1.
	/// </summary>
	private float assistedShotPower;
	public bool IsAutoPutting;
	private AvatarModel avatarModel;
	private Transform ballTransform;
	private PlayerParamMaster playerParameter;

	public GolfPlayer(BallBehaviour ball, GameObject avatar, CharacterEquipmentInfo equipmentInfo, CharacterInfo characterInfo)
	{
		// These three are set before SetupClubSet because Power reads the equipment and the club
		// list reads the ball kind. CurrentClub is still null, so no club is selected yet, and
		// UseSkill is null, so the power bonus is 0 and playerParameter, assigned last, is not
		// read.
		CharacterInfo = characterInfo;
		EquipmentInfo = equipmentInfo;
		GolfBall = ball;
		SetupClubSet();

		Avatar = avatar;
		if (Avatar != null)
		{
			Avatar.SendMessage("SetPlayer", this);
			avatarModel = Avatar.GetComponent<AvatarModel>();
		}

		ShotCurveType = SHOT_CURVE_DATA.Straight;
		ballTransform = GolfBall.transform;
		GolfBall.CupPosition = GolfCourse.CupPosition;

		// ReplayData is still null here, so the starting MP is read from PrefsMp.
		BeforeMp = Mp;

		playerParameter = PlayerParamMaster.Instance;
	}

	public event Action<GolfPlayer> onChangeGolfClub;
	public event Action<GolfPlayer> onChangeShotAngle;
	public event Action<GolfPlayer> onChangeAssistedShotPower;
	public event Action<GolfPlayer> onUpdateEstimatedLandingPoint;
	public event Action<GolfPlayer> onUseSkillCount;

	#region プロパティ

	public ReplayData ReplayData { get; set; }
	public bool IsReplay
	{
		get { return ReplayData != null; }
	}

	public bool IsNightmarePlayer
	{
		get { return GameMode.IsNightmare && !IsReplay; }
	}

	public ClubSet ClubSet { get; private set; }

	public BallBehaviour GolfBall{ get; private set; }

	public GameObject Avatar { get; private set;}

	public GolfClub CurrentClub
	{
		get { return currentClub; }
		set
		{
			currentClub = value;
			if (onChangeGolfClub != null)
			{
				onChangeGolfClub(this);
			}
		}
	}

	public List<GolfClub> CurrentClubList { get { return currentClubList; } }

	public GolfClub MaxDistanceGolfClub { get { return currentClubList[0]; } }

	public GimmickInvoker Invoker { get; set; }
	
	public float AssistedShotPower
	{
		get { return assistedShotPower; }
		set
		{
			assistedShotPower = value;
			if (onChangeAssistedShotPower != null)
			{
				onChangeAssistedShotPower(this);
			}
		}
	}

	/// <summary>
	/// 現在打てるパターがあるか
	/// </summary>
	public bool IsAllowPutter
	{
		get
		{
			// Putters are barred in bunkers, while a shot skill is active, or by a gimmick
			// restriction.
			return
				!GolfBall.IsOnBunker() &&
				!IsShotSkill &&
				!IsRestrictPutter;
		}
	}

	/// <summary>
	/// ギミック処理でパター制限がかかっているか
	/// </summary>
	private bool IsRestrictPutter
	{
		get
		{
			if (Invoker == null)
			{
				return false;
			}
			return Invoker.IsRestrictPutter();
		}
	}

	/// <summary>
	/// 現在打てるウッドがあるか
	/// </summary>
	public bool IsAllowWood
	{
		get
		{
			return
				!GolfBall.IsOnBunker() &&
				!GolfBall.IsOnGreen() &&
				!IsRestrictWood;
		}
	}

	private bool IsRestrictWood
	{
		get
		{
			if (Invoker == null)
			{
				return false;
			}
			return Invoker.IsRestrictWood();
		}
	}

	/// <summary>
	/// 現在打てるアイアンがあるか
	/// </summary>
	public bool IsAllowIron
	{
		get
		{
			return
				!IsRestrictIron;
		}
	}

	/// <summary>
	/// ギミック処理でアイアン制限がかかっているか
	/// </summary>
	private bool IsRestrictIron
	{
		get
		{
			if (Invoker == null)
			{
				return false;
			}
			return Invoker.IsRestrictIron();
		}
	}

	/// <summary>
	/// 現在打てるウェッジがあるか
	/// </summary>
	public bool IsAllowWedge
	{
		get
		{
			return
				!IsRestrictWedge;
		}
	}

	/// <summary>
	/// ギミック処理でウェッジ制限がかかっているか
	/// </summary>
	private bool IsRestrictWedge
	{
		get
		{
			if (Invoker == null)
			{
				return false;
			}
			// An iron restriction also blocks wedges, so restricting irons removes both groups.
			return Invoker.IsRestrictWedge() || Invoker.IsRestrictIron();
		}
	}

	/// <summary>
	/// オーラスキルを使っているか
	/// </summary>
	public bool IsShotSkill
	{
		get { return UseSkill != null && UseSkill.IsShotSkill(); }
	}

	public bool CanInterrupt
	{
		get;
		set;
	}

	public SHOT_CURVE_DATA ShotCurveType { get; set; }

	public Vector3 EstimatedLandingPoint { get; set; }

	public AvatarModel Model { get { return avatarModel; } }

	public Vector3 BallPosition
	{
		get
		{
			if (ballTransform == null)
			{
				Debug.LogWarning("ballTransform is null");
				ballTransform = GolfBall.transform;
			}
			return ballTransform.position;
		}
	}

	// 現在の状況でのショット目標地点
	public Vector3 NextShotPoint
	{
		get
		{
			return GolfCourse.GetShotPathPoint(ClubSet, GolfBall);
		}
	}

	public CharacterInfo CharacterInfo { get; private set; }
	public CharacterEquipmentInfo EquipmentInfo { get; set; }
	public SkillInfo UseSkill { get; private set; }

	/// <summary> スキルMP以外の発動回数制限(カウント制名人の裏打ち, カウント制つぼ) </summary>
	public int SkillCountRemain { get; set; }

	public void UseSkillCount()
	{
		if (SkillCountRemain > 0)
		{
			SkillCountRemain--;
			if (onUseSkillCount != null)
			{
				onUseSkillCount(this);
			}
		}
	}

	public bool IsBunkerAdvantageClub
	{
		get
		{
			// A sand wedge always counts; any other club counts only when the active skill marks
			// it as a bunker club.
			if (CurrentClub.IsSandWedge())
			{
				return true;
			}
			if (UseSkill != null)
			{
				return UseSkill.IsBunkerClubShot(CurrentClub.Club);
			}
			return false;
		}
	}

	public int Mp
	{
		get
		{
			// Live play reads and writes PrefsMp, replays CharacterInfo.Mp; getter and setter use
			// the same field for the current mode.
			return IsReplay ? CharacterInfo.Mp : CharacterInfo.PrefsMp;
		}
		set
		{
			if (IsReplay)
			{
				CharacterInfo.Mp = value;
			}
			else
			{
				CharacterInfo.PrefsMp = value;
			}
		}
	}

	#region MP計算前のMPを格納しておくプロパティ

	/// <summary>
	/// MP計算前のMPを格納しておくプロパティ
	/// </summary>
	public int BeforeMp { get; set; }

	#endregion

	/// <summary>
	/// ギミック処理でパワー制限がかかる場合、計算した値を返す
	/// </summary>
	/// <param name="parameterKind"></param>
	/// <param name="param"></param>
	/// <returns></returns>
	private int ProcessGimmickParam(Gimmick.ParameterName parameterKind, int param)
	{
		if (Invoker == null)
		{
			return param;
		}

		var paramProcessList = Invoker.ParamProcessList(parameterKind);
		if (paramProcessList == null || paramProcessList.Any() == false)
		{
			return param;
		}

		// Each gimmick function receives the previous one's output in list order, and the result
		// is truncated to int and floored at 0. Example: 120 with a halving step then a minus-70
		// step gives 60, then -10, returned as 0.
		var processedPower = (float) param;

		foreach (var process in paramProcessList)
		{
			processedPower = process(processedPower);
		}

		return Mathf.Max((int) processedPower, 0);
	}

	public int Power
	{
		get
		{
			// Only Power and Spin go through gimmick processing; Control and Stability just add
			// their skill bonus.
			var baseParam = EquipmentInfo.calculator.Power + GetPowerParamUp();
			return ProcessGimmickParam(Gimmick.ParameterName.Power, baseParam);
		}
	}

	public int Control
	{
		get { return EquipmentInfo.calculator.Control + GetControlParamUp(); }
	}

	public int Spin
	{
		get
		{
			var baseParam = EquipmentInfo.calculator.Spin + GetSpinParamUp();
			return ProcessGimmickParam(Gimmick.ParameterName.Spin, baseParam);
		}
	}

	public int Stability
	{
		get { return EquipmentInfo.calculator.Stability + GetStabilityParamUp(); }
	}

	public int SkillPower
	{
		get { return EquipmentInfo.calculator.SkillPower; }
	}

	public int MaxMp
	{
		get { return playerParameter.GetMaxMp(SkillPower); }
	}

	public int RestoreMp
	{
		get { return playerParameter.GetRestoreMp(SkillPower); }
	}

	public int SpinPowerLimit
	{
		get { return playerParameter.GetSpinPowerLimit(Spin); }
	}

	public float ShotLineRenderTime
	{
		get { return playerParameter.GetShotLineRenderTime(Stability); }
	}

	public float AdditionalPowerTorque
	{
		get { return playerParameter.GetAdditionalShotPowerTorque(Stability); }
	}

	public float MaxAdditionalPowerTorque
	{
		get { return playerParameter.GetMaxAdditionalShotPowerTorque(); }
	}

	public float AdditionalNiceShotRange
	{
		get { return playerParameter.GetAdditionalNiceShotRange(Stability); }
	}

	public List<SkillInfo> UseableSkillList
	{
		get
		{
			return EquipmentInfo.GetUseableSkillList();
		}
	}

	#endregion

	/// <summary>
	/// ショットアングルを回転させる
	/// </summary>
	public void RotateShotAngle(float degree)
	{
		GolfBall.ShotAngle += degree;
		if (onChangeShotAngle != null)
		{
			onChangeShotAngle(this);
		}
	
		UpdateEstimatedLandingPoint();
	}

	/*
	 * ここから下はAvatar/GolfBallの表示制御
	 */
	public void SetAvatarVisible(bool visible)
	{
		Model.SetVisible(visible);
	}

	public void SetGolfClubVisible(bool visible)
	{
		Model.SetPlayerGolfClub(visible ? CurrentClub : null);
	}

	public void SetGolfBallVisible(bool visible)
	{
		GolfBall.renderer.enabled = visible;
	}

	public void SetHeightGridVisible(bool visible)
	{
		avatarModel.SetHeightGridActive(visible);
	}

	/*
	 * ここから下はClub関連の情報
	 */
	public void SetGolfClub(GolfClubEnum golfClub, bool resetPower)
	{
		// resetPower restores full power first. For an approach shot the power is then
		// recalculated for the new club before CurrentClub changes, so the landing point computed
		// last uses both the new club and its power.
		if(resetPower)
		{
			AssistedShotPower = 1.0f;
		}

		// アプローチショットなら、アシストパワーを再計算する
		if (GolfEngine.IsApproachShot(GolfBall))
		{
			UpdateAssistedShotPower(NextShotPoint - BallPosition, golfClub);
		}

		CurrentClub = ClubSet.Get(golfClub);
		UpdateEstimatedLandingPoint();
	}

	public void RecalcParameters()
	{
		SetupClubSet();
	}

	public void SetGolfClub(GolfClubEnum golfClub)
	{
		SetGolfClub(golfClub, false);
	}

	private void SetupClubSet()
	{
		// Rebuilding from the current Power lets power bonuses change the clubs' reach.
		// Reselecting by club kind swaps CurrentClub for the instance from the new set and
		// recomputes the landing point.
		ClubSet = ClubSet.SetupClubSet(Power);
		UpdateCurrentClubList();

		// ギミックによってクラブが選択できなくなった場合は、ターンの移り変わりに同期して再度クラブをセットする
		if (CurrentClub != null)
		{
			SetGolfClub(CurrentClub.Club);
		}
	}

	private void UpdateCurrentClubList()
	{
		// The negated allow flags go to ClubSet.GetList; sorting by distance for the ball kind
		// puts the longest club first.
		currentClubList = ClubSet.GetList(!IsAllowPutter, !IsAllowWood, !IsAllowIron, !IsAllowWedge).OrderByDescending(c => c.ShotBallDistance(GolfBall.BallKind)).ToList();
	}

	public Vector3 GetCurrentClubShotDistance()
	{
		return CurrentClub.GetShotDistance(GolfBall.BallKind, AssistedShotPower, ShotCurveType.code);
	}

	public void UpdateShotAssist(Vector3 point, GolfClub preferentialClub)
	{
		var dir = point - BallPosition;
		// Height is dropped so the angle and the distance used for club choice are horizontal; the
		// landing point is not recomputed here.
		dir.y = 0;
		SetShotAngle(dir);
		SelectClub(dir, preferentialClub);
	}
	public void UpdateShotAssist()
	{
		UpdateShotAssist(EstimatedLandingPoint, null);
	}

	private void UpdateAssistedShotPower(float distance, GolfClub club)
	{
		// Example: a GetShotPower result of 1.3 becomes 1.0, and -0.2 becomes 0.
		AssistedShotPower = Mathf.Clamp01(club.GetShotPower(GolfBall.BallKind, distance));
	}

	private void UpdateAssistedShotPower(Vector3 dir, GolfClubEnum golfClub)
	{
		dir.y = 0;
		UpdateAssistedShotPower(dir.magnitude, ClubSet.Get(golfClub));
	}

	/// <summary>
	/// Collar distance below which AutoSelectShotStatus prefers the putter, compared with the
	/// ball's RemainDistance.
	/// </summary>
	private const float preferentialPutterDistance = 10.0f;

	private void SelectClub(Vector3 dir, GolfClub preferentialClub)
	{
		GolfClub club = preferentialClub;
		var dist = dir.magnitude;

		// On the green the putter is chosen even over a preferred club. Elsewhere a preferred club
		// wins; without one, the shortest non-putter club exceeding the distance is taken.
		// Example: distances 230, 180 and 140 with a 150 target leave 230 and 180, so
		// LastOrDefault picks 180; a 250 target matches none and falls back to the 230 club.
		if (GolfBall.IsOnGreen())
		{
			club = ClubSet.Get(GolfClubEnum.Putter);
		}
		else
		{
			if (club == null)
			{
				club = CurrentClubList.LastOrDefault(c => c.ShotBallDistance(GolfBall.BallKind) > dist && c.Club != GolfClubEnum.Putter);
				if (club == null)
				{
					club = MaxDistanceGolfClub;
				}
			}
		}

		UpdateAssistedShotPower(dist, club);

		// Assigning only on change keeps onChangeGolfClub from firing when the club stays the
		// same.
		if (CurrentClub != club)
		{
			CurrentClub = club;
		}
	}

	private void SetShotAngle(Vector3 dir)
	{
		// Vector3.Angle is unsigned, 0 to 180, so the sign of the cross product's y gives the
		// side. Example: dir (1,0,0) gives y = 1 and +90; dir (-1,0,0) gives y = -1 and -90.
		float angle = Vector3.Angle(Vector3.forward, dir);
		if (Vector3.Cross(Vector3.forward, dir).y < 0)
		{
			angle = -angle;
		}
		SetShotAngle(angle);
	}

	private void SetShotAngle(float angle)
	{
		GolfBall.ShotAngle = angle;
		if (onChangeShotAngle != null)
		{
			onChangeShotAngle(this);
		}
	}

	public void SetupAppearance()
	{
		if (IsReplay)
		{
			var record = ReplayData.GetFirstShotRecord();
			// Replays restore the recorded direction and club instead of the shot assist's choice.
			SetShotAngle((float) record.ShotDirection);
			SetGolfClub((GolfClubEnum) record.ClubType);
		} else {
			// Outside replays the shot assist aims at the course's next target point; either way
			// the avatar's motion is then matched to the resulting club.
			UpdateShotAssist(NextShotPoint, null);
		}
		Avatar.SendMessage("SetMotionAppearance", CurrentClub);
	}

	public void UpdateEstimatedLandingPoint()
	{
		// The club's distance vector for the ball kind, assisted power and curve is turned by the
		// ball's shot rotation, added to the ball position, and moved onto the ground by
		// GolfEngine.AdjustToGround.
		var dist = CurrentClub.GetShotDistance(
			GolfBall.BallKind,
			AssistedShotPower,
			ShotCurveType.code);

		var offset = GolfBall.ShotRotation * dist;
		EstimatedLandingPoint = GolfEngine.AdjustToGround(BallPosition + offset);

		if (onUpdateEstimatedLandingPoint != null)
		{
			onUpdateEstimatedLandingPoint(this);
		}
	}

	public void AutoSelectShotStatus()
	{
		GolfClub preferentialClub = null;
		// In a bunker a sand wedge is preferred when wedges are allowed, else a 9 iron when irons
		// are; otherwise nothing is preferred.
		if (GolfBall.IsOnBunker())
		{
			if (IsAllowWedge)
			{
				preferentialClub = ClubSet.Get(GolfClubEnum.SandWedge);
			}
			else if (IsAllowIron)
			{
				// When wedges are restricted but irons are not, a 9 iron is preferred in bunkers.
				preferentialClub = ClubSet.Get(GolfClubEnum.Iron9);
			}
		}

		// パターの優先制御
		if (GolfBall.IsOnCollar() && GolfBall.RemainDistance < preferentialPutterDistance)
		{
			// Checked after the bunker choice, so it overrides it; a collar ball with
			// RemainDistance 8, below 10, gets the putter.
			preferentialClub = ClubSet.Get(GolfClubEnum.Putter);
		}

		// The allowed list is refreshed before the assist picks from it, and the landing point is
		// recomputed last because UpdateShotAssist does not do it.
		UpdateCurrentClubList();
		UpdateShotAssist(NextShotPoint, preferentialClub);
		UpdateEstimatedLandingPoint();
	}

	#region Message Func

	public void OnPreparePlayerShot()
	{
		Avatar.SendMessage("OnPreparePlayerShot", this);
		GolfBall.SetShotPosition(GolfBall.transform.position);
	}

	public void OnSwing()
	{
		Avatar.SendMessage("OnSwing", this);
	}

	public void OnImpact()
	{
		Avatar.SendMessage("OnImpact", this);
	}
	#endregion

	// Skill Func

	public bool HasEnoughMP(int cost)
	{
		if (IsReplay)
		{
			return true;
		}
		return Mp >= cost;
	}

	public bool HasEnoughMP()
	{
		if (UseSkill == null)
		{
			return true;
		}
		return HasEnoughMP(UseSkill.GetCost());
	}

	public void ClampMP()
	{
		Mp = Mathf.Clamp(Mp, 0, MaxMp);
	}

	public void RestoreMP()
	{
		// BeforeMp keeps the pre-restore value for the MP-recover play point. Example: Mp 90,
		// RestoreMp 20 and MaxMp 100 give 110, clamped to 100, a gain of 10.
		BeforeMp = Mp;
		Mp += RestoreMp;
		ClampMP();
	}

	public void UseMP(int cost)
	{
		if (!HasEnoughMP(cost))
		{
			throw new Exception("MP is not enough");
		}
		Mp -= cost;
	}

	/// <summary>
	/// パーソナル効果、環境効果、コストなどの足切りを含めてスキルを使用できるか判定する
	/// </summary>
	/// <param name="skill"></param>
	/// <returns></returns>
	public bool CanUseSkill(SkillInfo skill)
	{
		// Checks run in order: MP cost, gimmick veto, no non-putt skill with a putter, bunker
		// skills only in bunkers, no wind skills on the green, and putt skills only on the green
		// in nightmare mode or a hard-mode course.
		if (!HasEnoughMP(skill.GetCost()))
		{
			return false;
		}

		if (Invoker != null && !Invoker.CanUseSkill(skill))
		{
			return false;
		}

		if (skill.IsNonPuttSkill() && CurrentClub.IsPutter())
		{
			return false;
		}

		if (skill.IsBunkerSkill() && !GolfBall.IsOnBunker())
		{
			return false;
		}

		if (skill.IsWindSkill() && GolfBall.IsOnGreen())
		{
			return false;
		}

		if (skill.IsPuttSkill())
		{
			if (!GolfBall.IsOnGreen())
			{
				return false;
			}

			if (!GameMode.IsNightmare && !GolfCourse.IsHardMode)
			{
				return false;
			}
		}

		return true;
	}

	public SkillInfo.SkillSet GetSkillSet(SkillKind kind)
	{
		if (UseSkill == null) {
			return null;
		}
		return UseSkill.GetSkillSet(kind);
	}

	public void UseSkillMp()
	{
		if (UseSkill == null)
		{
			return;
		}
		UseMP(UseSkill.GetCost());
	}

	public void ClearSkill()
	{
		UseSkill = null;
		SkillCountRemain = 0;
	}

	public void SetSkill(SkillInfo skill)
	{
		// Clearing first means a null or empty skill leaves no skill and a zero count.
		ClearSkill();
		if (skill == null || skill.IsEmpty)
		{
			return;
		}
		UseSkill = skill;
		// Both sets are applied in turn, so when both are counting kinds the second set's count
		// replaces the first.
		SetSkillParameters(UseSkill.SkillA);
		SetSkillParameters(UseSkill.SkillB);
	}

	private void SetSkillParameters(SkillInfo.SkillSet skillSet)
	{
		// Counting skills take parameter1, truncated, as their remaining uses; power skills
		// rebuild the club set because UseSkill is already set and Power now includes the bonus.
		switch (skillSet.Kind)
		{
			case SkillKind.WindDirectionReset:
			case SkillKind.WindTailWind:
			case SkillKind.PuttingLine:
			case SkillKind.MizukiriShot:
				SkillCountRemain = (int)skillSet.parameter1;
				break;
			case SkillKind.PowerParamUp:
			case SkillKind.PowerUpShot:
				SetupClubSet();
				break;
			case SkillKind.PlayPointUp:
				PlayPoint.SetPointGainRatio(skillSet);
				break;
		}
	}

	private int GetSkillParamUp(SkillKind kind)
	{
		SkillInfo.SkillSet skillSet = GetSkillSet(kind);
		if (skillSet == null)
		{
			return 0;
		}
		return (int)skillSet.parameter1;
	}

	/// <summary>
	/// パワーアップショットスキルはパワーアップスキルと異なり
	/// 減少後のパワーが一定以下にならないように設定するため
	/// パラメータの算出を別で行う
	/// </summary>
	/// <returns></returns>
	private int GetPowerUpShotSkillParamUp()
	{
		var skillSet = GetSkillSet(SkillKind.PowerUpShot);
		if (skillSet == null)
		{
			return 0;
		}

		// The bonus is worked out in levels: the base power's level plus the skill's levels,
		// capped at the maximum level, converted back to power, minus the base power. Example:
		// base level 5 with +3 and a maximum of 7 gives level 7.
		var basePower = EquipmentInfo.calculator.Power;
		var baseLevel = this.playerParameter.GetLevel(MAIN_PARAMETER.POWER, basePower);
		var maxLevel = this.playerParameter.GetMaxLevel(MAIN_PARAMETER.POWER);
		var skillLevelUp = (int) skillSet.parameter1;
		var addedLevel = Mathf.Min(baseLevel + skillLevelUp, maxLevel);
		var addedPower = this.playerParameter.GetParamByLevel(MAIN_PARAMETER.POWER, addedLevel);


		return addedPower - basePower;
	}

	private int GetPowerParamUp()
	{
		return GetSkillParamUp(SkillKind.PowerParamUp) + GetPowerUpShotSkillParamUp();
	}

	private int GetControlParamUp()
	{
		return GetSkillParamUp(SkillKind.ControlParamUp);
	}

	private int GetSpinParamUp()
	{
		return GetSkillParamUp(SkillKind.SpinParamUp);
	}

	private int GetStabilityParamUp()
	{
		return GetSkillParamUp(SkillKind.StabilityParamUp);
	}

	/// <summary>
	/// パワートルクの差分を加算するのに必要な安定性を取得する
	/// </summary>
	/// <param name="powerTorqueDifference"></param>
	/// <returns></returns>
	public int NecessaryStabilityToAddShotPowerTorque(float powerTorqueDifference)
	{
		return playerParameter.GetNecessaryStabilityToAddShotPowerTorque(powerTorqueDifference);
	}

	/// <summary>
	/// 継続エフェクトタイプが無しかどうか
	/// </summary>
	/// <returns></returns>
	public bool IsSkillAuraColorTypeNone()
	{
		if (UseSkill == null)
		{
			return true;
		}
		return UseSkill.Data.resultType == 0;
	}

	#region スコア

	/// <summary>
	/// スコア取得
	/// </summary>
	public int GetScore()
	{
		// Replays report the recorded score; live play asks the engine's Scorerer for the hole
		// score.
		return IsReplay ? ReplayData.GetScore() : GolfEngine.Scorerer.GetHoleScore();
	}

	/// <summary>
	/// 制限打数以上打っているか判定
	/// </summary>
	public bool IsOverLimitScore()
	{
		return IsReplay ? ReplayData.IsOverLimitScore() : GolfEngine.Scorerer.IsOverLimitScore();
	}

	/// <summary>
	/// 打数取得
	/// </summary>
	public int GetStrokeCount()
	{
		return IsReplay ? ReplayData.GetStrokeCount() : GolfEngine.Scorerer.GetHoleRecord().StrokeCount;
	}

	/// <summary>
	/// 結果アニメーション再生
	/// スコア計算の結果を見て、スコアに合った結果アニメーションクリップを再生するように処理
	/// </summary>
	public void PlayResultPlayerAnimation()
	{
		// The avatar is shown and the club and height grid hidden before the result motion for the
		// score is requested.
		SetAvatarVisible(true);
		SetGolfClubVisible(false);
		SetHeightGridVisible(false);
		Avatar.SendMessage("SetMotionResult", GetScore());
	}

	#endregion

	/// <summary>
	/// プレイヤーのパラメータが上限値を超えていないかチェック
	/// 超えている場合は警告メッセージを出力する
	/// </summary>
	public void CheckPlayerParamConsistency()
	{
		var featureFlagInfo = EnabledFeatures.Instance.GetFlagInfo("PlayerParamConsistencyCheck");
		if (featureFlagInfo == null || string.IsNullOrEmpty(featureFlagInfo.Extra))
		{
			return;
		}

		// extra="power,control,spin,stability,skill_power" の形式で上限値を指定
		var limitParams = featureFlagInfo.Extra.Split(',').Select(n => int.Parse(n)).ToArray();
		// A non-integer entry makes int.Parse throw, and a list of other than five values skips
		// the check. Example: Extra "300,250,200,220,180" caps Power at 300 and SkillPower at 180.
		if (limitParams.Length != 5)
		{
			return;
		}

		if (Power > limitParams[0] ||
		    Control > limitParams[1] ||
		    Spin > limitParams[2] ||
		    Stability > limitParams[3] ||
		    SkillPower > limitParams[4])
		{
			var log = string.Format(
				"PlayerParamConsistencyCheck CharacterId:{0}, Power:{1}, Control:{2}, Spin:{3}, Stability:{4}, SkillPower{5}",
				CharacterInfo.Id, Power, Control, Spin, Stability, SkillPower);
			Debug.LogWarning(log);
		}
	}

	/// <summary>
	/// アバターのベースボーンのTransformを取得する
	/// </summary>
	/// <returns></returns>
	public Transform AvatarBoneTransform()
	{
		var t = Avatar.transform.FindChild("base_bone");
		return t;
	}

	public float AvatarAngle()
	{
		// The bone's yaw is offset by 90 degrees; a local y rotation of 120 gives 30.
		return AvatarBoneTransform().localRotation.eulerAngles.y - 90.0f;
	}

	/// <summary>
	/// アバター回転イベントを何もしない処理にリセットする
	/// </summary>
	public void ResetAvatarRotateEvent()
	{
		avatarModel.onAvatarRotation = (float a) => {};
	}

	/// <summary>
	/// アバター回転イベントを設定する
	/// </summary>
	/// <param name="onRotate"></param>
	public void SetAvatarRotateEvent(Action<float> onRotate)
	{
		avatarModel.onAvatarRotation = onRotate;
	}

}
