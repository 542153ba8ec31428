/*
 * Keeps one hole's HoleRecord and answers score, stroke-count and play-point queries from it. A
 * time-up flag makes Score return par and StrokeCount return DoublePar. A shot is tracked by first
 * adding a record (AddShotRecord or AddPenaltyRecord), then filling that record in stages:
 * SetShotRecord for the swing, SetBallSpinPower for spin, SetShotResult when the ball's result is
 * known, and play points as they are earned. The Set methods write into whatever
 * GetLatestShotRecord returns, so they belong after the matching Add call.
 */
using UnityEngine;

/// <summary>
/// ゴルフプレイヤースコアラー
/// </summary>
public class Scorerer
{
	/// <summary>ホールレコード</summary>
	HoleRecord holeRecord;

	/// <summary>タイムアップしたか</summary>
	bool isTimeUp = false;

	/// <summary>
	/// スコアラー
	/// </summary>
	/// <param name="holeData">ホールデータ</param>
	public Scorerer(HOLE_DATA holeData)
	{
		holeRecord = new HoleRecord(holeData);
	}

	/// <summary>
	/// スコアラー
	/// </summary>
	/// <param name="holeData">ホールデータ</param>
	/// <param name="initPosition">初期ボール位置</param>
	public Scorerer(HOLE_DATA holeData, Vector3 initPosition)
	{
		holeRecord = new HoleRecord(holeData, initPosition);
	}

	/// <summary> 制限打数 </summary>
	public static readonly int LimitScore = 10;

	/// <summary>
	/// タイムアップしたか
	/// </summary>
	public bool IsTimeUp
	{
		get { return isTimeUp; }
	}

	/// <summary>
	/// スコア
	/// </summary>
	public int Score
	{
		get
		{
			// GetHoleScore, IsOverPar and IsOverLimitScore ignore the time-up flag; only Score and
			// StrokeCount apply it.
			if (isTimeUp)
			{
				return holeRecord.GetPar();
			}
			return holeRecord.GetScore();
		}
	}

	/// <summary>
	/// 打数
	/// </summary>
	public int StrokeCount
	{
		get
		{
			if (isTimeUp)
			{
				return holeRecord.DoublePar;
			}
			return holeRecord.StrokeCount;
		}
	}

	/// <summary>
	/// プレイポイント
	/// </summary>
	public int PlayPoints
	{
		get { return holeRecord.GetPlayPoints(); }
	}

	/// <summary>
	/// ホールのスコア計算
	/// </summary>
	public int GetHoleScore()
	{
		return holeRecord.GetScore();
	}

	/// <summary>
	/// ホールレコード
	/// </summary>
	public HoleRecord GetHoleRecord()
	{
		return holeRecord;
	}

	/// <summary>
	/// プレイヤーの打撃記録（インスタンスを新規作成）
	/// </summary>
	public ShotRecord AddShotRecord()
	{
		ShotRecord record = new ShotRecord();
		holeRecord.AddShotRecord(record);
		return record;
	}

	/// <summary>
	/// プレイヤーの打撃記録（既存のインスタンスを追加）
	/// </summary>
	/// <param name="record">打撃記録</param>
	public void AddShotRecord(ShotRecord record)
	{
		holeRecord.AddShotRecord(record);
	}

	/// <summary>
	/// 現在のプレイヤー打撃記録をセット
	/// </summary>
	public ShotRecord SetShotRecord(
		GolfPlayer player,
		float power,
		float impactPoint,
		float impactRate,
		ShotImpactType impactType,
		SHOT_CURVE_DATA curveType,
		SkillInfo skillInfo,
		GolfEngine.GroundEffect groundEffect)
	{
		// Copies the player's state at this moment into the latest record: the ball's shot
		// position and angle, the current club, the curve split into type and level, the skill and
		// the enchant level. The record is then passed back to the hole record.
		ShotRecord record = holeRecord.GetLatestShotRecord();

		record.SetPlayerParams(player);
		record.ShotPosition = player.GolfBall.ShotPosition;
		record.ShotAngle = player.GolfBall.ShotAngle;
		record.ShotPower = power;
		record.ShotImpactPoint = impactPoint;
		record.ShotImpactRate = impactRate;
		record.ShotImpactType = impactType;
		record.GolfClub = player.CurrentClub.Club;
		record.ShotCurveType = curveType.shotType;
		record.ShotCurveLevel = curveType.level;
		record.SkillInfo = skillInfo;

		record.EnchantLevel = player.EquipmentInfo.GetEnchantEffectLevel();
		holeRecord.SetShotRecord(record);
		return record;
	}

	/// <summary>
	/// プレイヤーのペナルティ記録
	/// </summary>
	public ShotRecord AddPenaltyRecord(GroundType groundType)
	{
		ShotRecord record = new ShotRecord();
		holeRecord.AddPenaltyRecord(record);

		return record;
	}

	/// <summary>
	/// ボールの結果をセット
	/// </summary>
	public ShotRecord SetShotResult(BallBehaviour ball)
	{
		ShotRecord record = holeRecord.GetLatestShotRecord();

		record.ShotDistance = ball.ShotDistance;
		record.RemainDistance = ball.RemainDistance;
		record.GroundType = ball.GroundType;
		holeRecord.SetShotResult(record);

		return record;
	}

	/// <summary>
	/// ボール回転情報をセット（カメラ移動用）
	/// </summary>
	public ShotRecord SetBallSpinPower(Vector2 dir, int power)
	{
		// Only the latest record's spin fields change; the hole record is not notified.
		ShotRecord record = holeRecord.GetLatestShotRecord();
		record.SpinDirection = dir;
		record.SpinPower = power;
		return record;
	}

	/// <summary>
	/// プレイヤーのスキルプレイポイント記録
	/// </summary>
	public void AddSkillPlayPoint(SkillInfo skill)
	{
		// オーバーパー以降はプレイポイントが発生しない
		if (IsOverPar())
		{
			return;
		}

		// A skill without a play point adds nothing.
		var pp = skill.GetPlayPoint();
		if (pp == null)
		{
			return;
		}

		var record = holeRecord.GetLatestShotRecord();
		record.PlayPointList.Add(pp);
	}

	/// <summary>
	/// プレイヤーのプレイポイントMP回復量記録
	/// </summary>
	public PlayPoint AddMpRecoverPlayPoint(GolfPlayer player, PlayPointType type)
	{
		// オーバーパー以降はプレイポイントが発生しない
		if (IsOverPar())
		{
			return null;
		}

		// This is the gain since BeforeMp was saved: BeforeMp 30 and Mp 45 give 15, while 0 or
		// less records nothing.
		int value = player.Mp - player.BeforeMp;
		if (value <= 0)
		{
			return null;
		}

		var pp = PlayPoint.GetMpRecoverPlayPoint(value, player.SkillPower, type);
		if (pp == null)
		{
			return null;
		}

		var record = holeRecord.GetLatestShotRecord();
		record.PlayPointList.Add(pp);
		return pp;
	}

	/// <summary>
	/// タイムアップ
	/// </summary>
	public void TimeUp()
	{
		// Nothing in the class clears the flag once it is set.
		isTimeUp = true;
	}

	/// <summary>
	/// プレイヤーがオーバーパーしているか
	/// </summary>
	/// <returns></returns>
	public bool IsOverPar()
	{
		return GetHoleScore() > 0;
	}

	/// <summary>
	/// 制限打数以上打っているか判定
	/// </summary>
	public bool IsOverLimitScore()
	{
		return GetHoleScore() >= LimitScore;
	}
	
	/// <summary>
	/// プレイヤーの最新の打撃記録を取得
	/// </summary>
	public ShotRecord GetLatestShotRecord()
	{
		return holeRecord.GetLatestShotRecord();
	}

	/// <summary>
	/// 各打球の開始地点が、前打球の終了地点であるかチェック
	/// </summary>
	public void CheckShotRecordConsistency(int characterId, int replayBattleId)
	{
		if (!EnabledFeatures.Instance.IsFeatureEnabled("ShotRecordConsistencyCheck"))
		{
			return;
		}

		// The expected start begins at record 0's position. Records 1 through the latest stroke
		// number are compared, skipping penalty-ground and non-player shots.
		ShotRecord prev = holeRecord.GetShotRecord(0);
		ShotRecord latest = holeRecord.GetLatestShotRecord();
		Vector3 prevEndPosition = prev.ShotPosition;

		for (int i = 1; i <= latest.StrokeNumber; i++)
		{
			var shotRecord = holeRecord.GetShotRecord(i);
			if (shotRecord.GroundType.IsPenaltyGround() || !shotRecord.IsPlayerShot)
			{
				continue;
			}

			var currentStartPosition = shotRecord.ShotPosition;
			// A squared distance above 1 means the starts are more than one unit apart; an offset
			// of (1,1,0) gives 2 and logs a warning.
			if ((currentStartPosition - prevEndPosition).sqrMagnitude > 1f)
			{
				var log = string.Format(
					"ShotRecordConsistencyCheck" +
					" CharacterId:{0}, ReplayBattleId:{1}, HoleCode:{2}, ShotNumber:{3}",
					characterId, replayBattleId, holeRecord.GetHoleId(), shotRecord.StrokeNumber);
				Debug.LogWarning(log);
			}

			// ペナルティで前打球終了位置が調整された場合、調整された方の終了位置
			if (shotRecord.PathData != null)
			{
				// Without path data the previous end position is kept for the next comparison.
				prevEndPosition = shotRecord.PathData.GetLast().point;
			}
		}
	}
}
