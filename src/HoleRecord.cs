using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using IxreLix.Network;

/// <summary>
/// ホールレコード: the records of one hole in stroke order. Index 0 is the hole's start (the tee position,
/// stroke 0); each shot and each penalty stroke adds one record and one stroke.
/// </summary>
public class HoleRecord
{
	readonly HOLE_DATA holeData;
	readonly List<ShotRecord> shotRecords = new List<ShotRecord>();

	public HoleRecord(HOLE_DATA holeData) : this(holeData, Vector3.zero)
	{
	}

	public HoleRecord(HOLE_DATA holeData, Vector3 initPosition)
	{
		this.holeData = holeData;
		ShotRecord start = new ShotRecord();
		start.ShotPosition = initPosition;
		start.GroundType = GroundType.Tee;
		shotRecords.Add(start);
	}

	IEnumerable<ShotRecord> PlayerShots
	{
		get { return shotRecords.Where(r => r.IsPlayerShot); }
	}

	/// <summary>Strokes so far, penalties included.</summary>
	public int StrokeCount
	{
		get { return GetLatestShotRecord().StrokeNumber; }
	}

	/// <summary>The strokes a time-up counts as: twice the par.</summary>
	public int DoublePar
	{
		get { return GetPar() * 2; }
	}

	/// <summary>The player's MP when the hole started.</summary>
	public int PlayerFirstMp { get; set; }

	public int GetPar()
	{
		return holeData.par;
	}

	/// <summary>Strokes over par (negative under par).</summary>
	public int GetScore()
	{
		return StrokeCount - GetPar();
	}

	public int GetHoleId()
	{
		return holeData.code;
	}

	public int GetHoleNumber()
	{
		return holeData.hole_num;
	}

	/// <summary>Whether the ball is in the cup.</summary>
	public bool IsFinished()
	{
		return PlayerShots.Any(r => r.GroundType == GroundType.Cup);
	}

	/// <summary>The play points of every shot.</summary>
	public int GetPlayPoints()
	{
		return shotRecords.Sum(r => r.PlayPointList.Sum(p => p.Point));
	}

	/// <summary>A new shot: the next stroke.</summary>
	public void AddShotRecord(ShotRecord record)
	{
		record.StrokeNumber = StrokeCount + 1;
		shotRecords.Add(record);
	}

	/// <summary>A penalty stroke, played from where the last shot started.</summary>
	public void AddPenaltyRecord(ShotRecord record)
	{
		ShotRecord latest = GetLatestShotRecord();
		record.IsPlayerShot = false;
		record.ShotPosition = latest.ShotPosition;
		record.StrokeNumber = StrokeCount + 1;
		shotRecords.Add(record);
	}

	/// <summary>The latest record after its shot parameters were filled in (Scorerer.SetShotRecord).</summary>
	public void SetShotRecord(ShotRecord record)
	{
		shotRecords[shotRecords.Count - 1] = record;
	}

	/// <summary>The latest record after its result was filled in (Scorerer.SetShotResult).</summary>
	public void SetShotResult(ShotRecord record)
	{
		shotRecords[shotRecords.Count - 1] = record;
	}

	public ShotRecord GetLatestShotRecord()
	{
		return shotRecords[shotRecords.Count - 1];
	}

	/// <summary>The record of a stroke: 0 is the hole's start.</summary>
	public ShotRecord GetShotRecord(int index)
	{
		return shotRecords[index];
	}

	/// <summary>
	/// The hole's play as the server keeps it (a HolePlayRecordInfo in JSON): the green and wind it was
	/// played with and the player's shots.
	/// </summary>
	public string PlayRecord(CharacterHoleInfo characterHoleInfo)
	{
		HolePlayRecordInfo info = new HolePlayRecordInfo(
			0,
			WebAPIManager.GetInstance().UserInfo.SelectedCharacterId,
			characterHoleInfo.GreenType,
			characterHoleInfo.WindAngle,
			characterHoleInfo.WindVelocity,
			PlayerShots.Select(r => r.ToShotRecordInfo()).ToList());
		return info.ToString();
	}

	/// <summary>The share (0 to 100) of the player's shots that came to rest off the rough, bunkers and
	/// hazards; 100 before any shot.</summary>
	public int GetFairwayKeepRatio()
	{
		List<ShotRecord> shots = PlayerShots.ToList();
		if (shots.Count == 0)
		{
			return 100;
		}
		return shots.Count(r => r.GroundType.IsKeptGround()) * 100 / shots.Count;
	}

	/// <summary>Whether any shot came to rest in a bunker.</summary>
	public bool HasBunkerShot()
	{
		return shotRecords.Any(r => r.GroundType == GroundType.Bunker);
	}

	/// <summary>The longest shot of the player in yards, 0 before any shot.</summary>
	public float GetMaxShotYards()
	{
		return PlayerShots.Select(r => r.ShotDistance).DefaultIfEmpty(0f).Max();
	}

	/// <summary>Whether every shot of the player was hit as a nice shot.</summary>
	public bool IsAllNiceShot()
	{
		return PlayerShots.All(r => r.ShotImpactType == ShotImpactType.Nice);
	}
}
