using System;
using System.Collections.Generic;
using System.Globalization;
using IxreLix.Network;
using Key = PlayerPrefsManager.CharacterKey;

/// <summary>
/// What is needed to resume a nightmare stage that was left: the stage, the hole being played with
/// the cup and wind rolled for it, and the results of the holes already finished. Kept in the
/// character's PlayerPrefs, so it survives the app being closed.
/// </summary>
public static class NightmareResumeData
{
	/// <summary>The hole being played and the conditions rolled for it.</summary>
	public class StageRecordData
	{
		public int stageCode;
		public int holeNumber;
		public int greenType;
		public float windAngle;
		public float windVelocity;
	}

	/// <summary>
	/// Saves the stage, the hole about to be played with its cup and wind, and the strokes and play
	/// points of each finished hole of the stage, "strokes,points" per hole joined by ';' (empty for
	/// a hole not finished).
	/// </summary>
	public static void SaveStageRecords(NightmareStageResultData resultData, int holeNumber, int greenType, float windAngle, float windVelocity)
	{
		PlayerPrefsManager.SetInt<Key>(Key.NightmareStageCode, resultData.stageCode);
		PlayerPrefsManager.SetInt<Key>(Key.NightmareHoleNumber, holeNumber);
		PlayerPrefsManager.SetInt<Key>(Key.NightmareGreenType, greenType);
		PlayerPrefsManager.SetFloat(Key.NightmareWindAngle, windAngle);
		PlayerPrefsManager.SetFloat(Key.NightmareWindVelocity, windVelocity);

		List<string> holes = new List<string>();
		foreach (HoleRecord record in resultData.holeRecords)
		{
			holes.Add(record.IsFinished()
				? record.StrokeCount.ToString(CultureInfo.InvariantCulture) + "," + record.GetPlayPoints().ToString(CultureInfo.InvariantCulture)
				: string.Empty);
		}
		PlayerPrefsManager.SetString(Key.NightmareHoleRecords, string.Join(";", holes.ToArray()));
	}

	/// <summary>
	/// Puts the saved finished holes back into the result data (set up for the same stage): each
	/// becomes a finished hole record with the saved strokes and play points.
	/// </summary>
	public static void LoadStageRecords(NightmareStageResultData resultData)
	{
		string saved = PlayerPrefsManager.GetString(Key.NightmareHoleRecords);
		if (string.IsNullOrEmpty(saved))
		{
			return;
		}
		List<NIGHTMARE_STAGE_HOLE_DATA> holes = NightmareStageHoleTable.GetStageHoleDataList(resultData.stageCode);
		string[] records = saved.Split(';');
		for (int i = 0; i < records.Length && i < resultData.holeRecords.Count && i < holes.Count; i++)
		{
			string[] values = records[i].Split(',');
			int strokeCount;
			int playPoints;
			if (values.Length != 2
				|| !int.TryParse(values[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out strokeCount)
				|| !int.TryParse(values[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out playPoints))
			{
				continue;
			}
			resultData.holeRecords[i] = FinishedHoleRecord(holes[i].GetHoleData(), strokeCount, playPoints);
		}
	}

	public static StageRecordData GetStageRecordData()
	{
		StageRecordData data = new StageRecordData();
		data.stageCode = PlayerPrefsManager.GetInt<Key>(Key.NightmareStageCode);
		data.holeNumber = PlayerPrefsManager.GetInt<Key>(Key.NightmareHoleNumber);
		data.greenType = PlayerPrefsManager.GetInt<Key>(Key.NightmareGreenType);
		data.windAngle = PlayerPrefsManager.GetFloat(Key.NightmareWindAngle);
		data.windVelocity = PlayerPrefsManager.GetFloat(Key.NightmareWindVelocity);
		return data;
	}

	/// <summary>
	/// Whether the stage left is a high nightmare (its holes of the normal category) rather than a
	/// super one (hard holes).
	/// </summary>
	public static bool IsHighStage()
	{
		StageRecordData data = GetStageRecordData();
		NIGHTMARE_STAGE_HOLE_DATA hole = NightmareStageHoleTable.GetStageHoleData(data.stageCode, data.holeNumber);
		return hole != null && hole.GetHoleData().IsNormal();
	}

	/// <summary>Forgets the stage entirely.</summary>
	public static void ClearAll()
	{
		PlayerPrefsManager.DeleteKey(Key.NightmareStageCode);
		PlayerPrefsManager.DeleteKey(Key.NightmareHoleRecords);
		ClearHoleProgress();
		ClearShotRecord();
	}

	/// <summary>Forgets the hole being played and its cup and wind; the finished holes stay.</summary>
	public static void ClearHoleProgress()
	{
		PlayerPrefsManager.DeleteKey(Key.NightmareHoleNumber);
		PlayerPrefsManager.DeleteKey(Key.NightmareGreenType);
		PlayerPrefsManager.DeleteKey(Key.NightmareWindAngle);
		PlayerPrefsManager.DeleteKey(Key.NightmareWindVelocity);
	}

	/// <summary>Forgets the shots kept of the hole being played.</summary>
	public static void ClearShotRecord()
	{
		PlayerPrefsManager.DeleteKey(Key.NightmareShotRecords);
	}

	/// <summary>
	/// A record of a holed-out hole with the given strokes and play points (its shots themselves are
	/// not kept).
	/// </summary>
	private static HoleRecord FinishedHoleRecord(HOLE_DATA holeData, int strokeCount, int playPoints)
	{
		HoleRecord record = new HoleRecord(holeData);
		for (int stroke = 1; stroke <= strokeCount; stroke++)
		{
			ShotRecord shot = new ShotRecord();
			shot.IsPlayerShot = true;
			record.AddShotRecord(shot);
		}
		ShotRecord last = record.GetLatestShotRecord();
		last.GroundType = GroundType.Cup;
		last.PlayPointList.Add(new PlayPoint(PlayPointType.CupIn, string.Empty, playPoints));
		return record;
	}
}
