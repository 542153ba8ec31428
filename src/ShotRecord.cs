using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using IxreLix.Network;

/// <summary>
/// 打撃記録: one shot of a hole, or a penalty stroke or the hole's start (IsPlayerShot false). It is written
/// to and read from the server as a ShotRecordInfo.
/// </summary>
public class ShotRecord
{
	/// <summary>Whether the player hit it (penalty records are not shots).</summary>
	public bool IsPlayerShot { get; set; }

	/// <summary>The stroke this record counts as: 0 for the hole's start, penalties count too.</summary>
	public int StrokeNumber { get; set; }

	/// <summary>Where the ball was hit from.</summary>
	public Vector3 ShotPosition { get; set; }

	/// <summary>The aim in degrees about +Y (BallBehaviour.ShotAngle).</summary>
	public float ShotAngle { get; set; }

	/// <summary>The gauge power, 0 to 1.</summary>
	public float ShotPower { get; set; }

	/// <summary>Where the impact pointer stopped: 0 is the centre.</summary>
	public float ShotImpactPoint { get; set; }

	public float ShotImpactRate { get; set; }

	public ShotImpactType ShotImpactType { get; set; }

	public GolfClubEnum GolfClub { get; set; }

	public ShotCurveTypeEnum ShotCurveType { get; set; }

	public int ShotCurveLevel { get; set; }

	/// <summary>The skill used for the shot, null when none.</summary>
	public SkillInfo SkillInfo { get; set; }

	public int EnchantLevel { get; set; }

	/// <summary>Where the ball came to rest.</summary>
	public GroundType GroundType { get; set; }

	/// <summary>Distance flown, in yards.</summary>
	public float ShotDistance { get; set; }

	/// <summary>Distance left to the cup after the shot.</summary>
	public float RemainDistance { get; set; }

	public Vector2 SpinDirection { get; set; }

	public int SpinPower { get; set; }

	/// <summary>The ball's path, for replays.</summary>
	public RecordedShot PathData { get; set; }

	public Vector3 WindForceVector { get; set; }

	public Vector3 WindDirection { get; set; }

	public float WindVelocity { get; set; }

	/// <summary>Play points earned with this shot.</summary>
	public List<PlayPoint> PlayPointList { get; private set; }

	public ShotRecord()
	{
		PlayPointList = new List<PlayPoint>();
	}

	/// <summary>
	/// Marks the record as the player's own shot, with the skill the player has set for it.
	/// </summary>
	public void SetPlayerParams(GolfPlayer player)
	{
		IsPlayerShot = true;
		SkillInfo = player.UseSkill;
	}

	#region ShotRecordInfo

	/// <summary>
	/// The record as the server keeps it. The path is "landing time,t,x,y,z,t,x,y,z..." as
	/// ShotRecordInfo.GetRecordShot reads it; play points are "name:point" joined by "|".
	/// </summary>
	public ShotRecordInfo ToShotRecordInfo()
	{
		ShotRecordInfo info = new ShotRecordInfo();
		info.ShotNumber = StrokeNumber;
		info.ShotDirection = ShotAngle;
		info.ClubType = (int)GolfClub;
		info.CurveType = (int)ShotCurveType;
		info.CurveLevel = ShotCurveLevel;
		if (SkillInfo != null && !SkillInfo.IsEmpty)
		{
			info.Skill = SkillInfo.Code;
			info.SkillLevel = SkillInfo.Level;
		}
		info.ShotPower = ShotPower;
		info.ShotImpact = ShotImpactPoint;
		info.ShotImpactRate = ShotImpactRate;
		info.SpinPower = SpinPower;
		info.SpinDirectionX = SpinDirection.x;
		info.SpinDirectionY = SpinDirection.y;
		info.PathData = PathDataString(PathData);
		info.LieType = (int)GroundType;
		info.PlayPoint = string.Join("|", PlayPointList.Select(p => p.Name + ":" + p.Point).ToArray());
		info.WindForceVector = VectorString(WindForceVector);
		info.WindVelocity = WindVelocity;
		info.WindDirection = VectorString(WindDirection);
		return info;
	}

	/// <summary>
	/// A replayed shot from the server's record; the ball is moved along its path (ShotRecordPlayer).
	/// </summary>
	public static ShotRecord Create(ShotRecordInfo info, Vector3 shotPosition)
	{
		ShotRecord record = new ShotRecord();
		record.IsPlayerShot = true;
		record.StrokeNumber = info.ShotNumber;
		record.ShotPosition = shotPosition;
		record.ShotAngle = (float)info.ShotDirection;
		record.ShotPower = (float)info.ShotPower;
		record.ShotImpactPoint = (float)info.ShotImpact;
		record.ShotImpactRate = (float)info.ShotImpactRate;
		record.GolfClub = (GolfClubEnum)info.ClubType;
		record.ShotCurveType = (ShotCurveTypeEnum)info.CurveType;
		record.ShotCurveLevel = info.CurveLevel;
		record.SkillInfo = SkillInfo.Create(info);
		record.GroundType = (GroundType)info.LieType;
		record.SpinDirection = new Vector2((float)info.SpinDirectionX, (float)info.SpinDirectionY);
		record.SpinPower = info.SpinPower;
		record.PathData = string.IsNullOrEmpty(info.PathData) ? new RecordedShot() : info.GetRecordShot();
		record.WindForceVector = ParseVector(info.WindForceVector);
		record.WindDirection = ParseVector(info.WindDirection);
		record.WindVelocity = (float)info.WindVelocity;
		return record;
	}

	private static string PathDataString(RecordedShot path)
	{
		if (path == null)
		{
			return string.Empty;
		}
		StringBuilder builder = new StringBuilder();
		builder.Append(Number(path.TimeToLanding));
		foreach (RecordedShot.TimePoint point in path.PointList)
		{
			builder.Append(',').Append(Number(point.time));
			builder.Append(',').Append(Number(point.point.x));
			builder.Append(',').Append(Number(point.point.y));
			builder.Append(',').Append(Number(point.point.z));
		}
		return builder.ToString();
	}

	private static string Number(float value)
	{
		return value.ToString("R", CultureInfo.InvariantCulture);
	}

	private static string VectorString(Vector3 v)
	{
		return Number(v.x) + "," + Number(v.y) + "," + Number(v.z);
	}

	private static Vector3 ParseVector(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return Vector3.zero;
		}
		string[] parts = text.Split(',');
		if (parts.Length != 3)
		{
			return Vector3.zero;
		}
		return new Vector3(
			float.Parse(parts[0], CultureInfo.InvariantCulture),
			float.Parse(parts[1], CultureInfo.InvariantCulture),
			float.Parse(parts[2], CultureInfo.InvariantCulture));
	}

	#endregion
}
