using IxreLix.Network;

/// <summary>
/// The outcome of one trial stage play, judged when the hole ends: whether the stage is cleared and
/// how many trophies it earned, with what the finish call reports and the result screens show.
/// A stage is cleared when the ball is holed within clear_stroke strokes, with at least clear_pp play
/// points where the stage asks for them, and by beating the replayed opponent where the stage has
/// one. A cleared stage earns one trophy, and one more for each of its clear conditions met.
/// </summary>
public class TrialStageResultData
{
	public const string StateClear = "Clear";
	public const string StateFirstClear = "FirstClear";
	public const string StateFailed = "Failed";

	public TRIAL_STAGE_DATA stageData;

	public bool isTrialEvent;

	public int achievedTrophyCount;

	public int playPoint;

	/// <summary>The time the hole took, in milliseconds (10 ms steps).</summary>
	public int clearTime;

	public int strokeCount;

	public int rewardGold;

	public int rewardGachaPoint;

	private bool isStageClear;

	private bool wasStageCleared;

	private int currentTrophyCount;

	public TrialStageResultData(HoleRecord holeRecord, CharacterHoleInfo characterHoleInfo, HoleRingRoot holeRingRoot, CountDownTimer timer)
	{
		stageData = characterHoleInfo.GetTrialStage();
		isTrialEvent = characterHoleInfo.IsTrialEvent;
		playPoint = holeRecord.GetPlayPoints();
		clearTime = timer.CurrentTimeMilliseconds;
		strokeCount = holeRecord.StrokeCount;

		CharacterTrialStageLogInfo log = characterHoleInfo.TrialStageLogInfo;
		wasStageCleared = log != null && log.IsStageCleared;
		currentTrophyCount = (log != null) ? log.TrophyCount : 0;

		isStageClear = holeRecord.IsFinished() && strokeCount <= stageData.clear_stroke;
		if (stageData.HasClearPlayPoint && playPoint < stageData.clear_pp)
		{
			isStageClear = false;
		}
		if (stageData.HasClearReplayBattle && !characterHoleInfo.PlayRecordInfo.ToTotalData(holeRecord).IsWin())
		{
			isStageClear = false;
		}

		achievedTrophyCount = 0;
		if (isStageClear)
		{
			achievedTrophyCount = 1;
			if (IsConditionMet(stageData.clear_condition_1, holeRecord, holeRingRoot, timer))
			{
				achievedTrophyCount++;
			}
			if (IsConditionMet(stageData.clear_condition_2, holeRecord, holeRingRoot, timer))
			{
				achievedTrophyCount++;
			}
		}
	}

	public bool IsStageClear
	{
		get { return isStageClear; }
	}

	/// <summary>Trophies held on this stage before this play.</summary>
	public int CurrentTrophyCount
	{
		get { return currentTrophyCount; }
	}

	/// <summary>Trophies held on this stage after this play: the better of before and now.</summary>
	public int TotalTrophyCount
	{
		get { return System.Math.Max(currentTrophyCount, achievedTrophyCount); }
	}

	/// <summary>Keeps the rewards the finish call gave, for the result screens.</summary>
	public void SetFinishStageResult(int rewardGold, int rewardGachaPoint)
	{
		this.rewardGold = rewardGold;
		this.rewardGachaPoint = rewardGachaPoint;
	}

	/// <summary>
	/// "FirstClear" for a stage cleared for the first time, "Clear" for one cleared again, "Failed"
	/// otherwise; TrialStageScenario picks the scenario played after the stage by it.
	/// </summary>
	public string GetStateString()
	{
		if (!isStageClear)
		{
			return StateFailed;
		}
		return wasStageCleared ? StateClear : StateFirstClear;
	}

	/// <summary>
	/// A condition as GolfCourseHUD lists it for the objectives ("TimeLimit@...", "HoleRing@" ...);
	/// an empty one is not met.
	/// </summary>
	private bool IsConditionMet(string clearCondition, HoleRecord holeRecord, HoleRingRoot holeRingRoot, CountDownTimer timer)
	{
		if (string.IsNullOrEmpty(clearCondition))
		{
			return false;
		}
		if (clearCondition.StartsWith("TimeLimit@"))
		{
			return timer.CurrentTime <= stageData.GetClearTimeLimitSeconds();
		}
		if (clearCondition.StartsWith("HoleRing@"))
		{
			return holeRingRoot != null && holeRingRoot.IsHitAllRings();
		}
		if (clearCondition.StartsWith("ShotDistance@"))
		{
			// Rounded the way the objective row shows the yards.
			return (int)PlayPoint.RoundAsStringF1(holeRecord.GetMaxShotYards()) >= stageData.GetClearShotDistanceYards();
		}
		if (clearCondition.StartsWith("NoBunker@"))
		{
			return !holeRecord.HasBunkerShot();
		}
		if (clearCondition.StartsWith("FairwayKeep@"))
		{
			return holeRecord.GetFairwayKeepRatio() == 100;
		}
		if (clearCondition.StartsWith("AllNiceShot@"))
		{
			return holeRecord.IsAllNiceShot();
		}
		return false;
	}
}
