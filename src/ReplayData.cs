using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using IxreLix.Network;

/// <summary>
/// The recorded play of an opponent on a hole (from the server's HolePlayRecordInfo), played back shot by
/// shot by the replay player.
/// </summary>
public class ReplayData
{
	private readonly HolePlayRecordInfo playRecordInfo;
	private readonly int par;
	private int nextShotIndex;

	public ReplayData(HolePlayRecordInfo playRecordInfo, HOLE_DATA holeData)
	{
		this.playRecordInfo = playRecordInfo;
		this.par = holeData.par;
	}

	private List<ShotRecordInfo> ShotRecords
	{
		get { return playRecordInfo.ShotRecords ?? new List<ShotRecordInfo>(); }
	}

	public ShotRecordInfo GetFirstShotRecord()
	{
		return ShotRecords.First();
	}

	/// <summary>The recorded strokes: the last shot's number (penalties counted).</summary>
	public int GetStrokeCount()
	{
		return ShotRecords.Count == 0 ? 0 : ShotRecords.Last().ShotNumber;
	}

	/// <summary>Strokes over par.</summary>
	public int GetScore()
	{
		return GetStrokeCount() - par;
	}

	public bool IsOverLimitScore()
	{
		return GetScore() >= Scorerer.LimitScore;
	}

	/// <summary>Whether a recorded shot is left to play back.</summary>
	public bool HasNextShot()
	{
		return nextShotIndex < ShotRecords.Count;
	}

	/// <summary>The next recorded shot, hit from the ball's position; the first call gives the first shot.</summary>
	public ShotRecord NextShotRecord(Vector3 shotPosition)
	{
		ShotRecordInfo info = ShotRecords[nextShotIndex];
		nextShotIndex++;
		return ShotRecord.Create(info, shotPosition);
	}

	/// <summary>The server's record of the shot NextShotRecord gave last (for the gauge redraw).</summary>
	public ShotRecordInfo CurrentShotRecordInfo()
	{
		return ShotRecords[nextShotIndex - 1];
	}
}
