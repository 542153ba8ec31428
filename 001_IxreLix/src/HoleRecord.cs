using System.Collections.Generic;
using System.Linq;

/// <summary>
/// ホールレコード: the records of one hole's shots in stroke order, and the figures the trial objectives
/// read from them.
/// </summary>
public class HoleRecord
{
	readonly List<ShotRecord> shotRecords = new List<ShotRecord>();

	IEnumerable<ShotRecord> PlayerShots
	{
		get { return shotRecords.Where(r => r.IsPlayerShot); }
	}

	/// <summary>The play points of every shot.</summary>
	public int GetPlayPoints()
	{
		return shotRecords.Sum(r => r.PlayPointList.Sum(p => p.Point));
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
