using System.Linq;
using UnityEngine;

/// <summary>
/// A club in the player's hands: its distance for each ball kind, raised by the player's power, and
/// where a shot of some power and curve lands.
/// </summary>
public class GolfClub
{
	private readonly GolfClubParam param;
	private readonly float powerRate;

	/// <summary>
	/// The player's power lengthens every club but the putter by the power table's club power, in percent.
	/// </summary>
	public GolfClub(GolfClubParam param, int power)
	{
		this.param = param;
		Club = param.GetClubEnum();
		Type = ToType(Club);
		powerRate = IsPutter() ? 1f : 1f + PlayerParamMaster.Instance.GetAdditionalGolfClubPower(power) / 100f;
	}

	public GolfClubEnum Club { get; private set; }

	public GolfClubType Type { get; private set; }

	#region 種別

	public bool IsPutter()
	{
		return IsPutter(Club);
	}

	public bool IsWood()
	{
		return IsWood(Type);
	}

	public bool IsIron()
	{
		return IsLongIron(Type) || IsShortIron(Type);
	}

	public bool IsWedge()
	{
		return IsWedge(Type);
	}

	public bool IsSandWedge()
	{
		return Club == GolfClubEnum.SandWedge;
	}

	public static bool IsPutter(GolfClubEnum club)
	{
		return club == GolfClubEnum.Putter;
	}

	public static bool IsPutter(GolfClubType type)
	{
		return type == GolfClubType.Putter;
	}

	public static bool IsWood(GolfClubType type)
	{
		return type == GolfClubType.Wood;
	}

	public static bool IsLongIron(GolfClubType type)
	{
		return type == GolfClubType.LongIron;
	}

	public static bool IsShortIron(GolfClubType type)
	{
		return type == GolfClubType.ShortIron;
	}

	public static bool IsWedge(GolfClubType type)
	{
		return type == GolfClubType.Wedge;
	}

	/// <summary>Woods 1-3, long irons 2-5, short irons 6-9, the two wedges, the putter.</summary>
	private static GolfClubType ToType(GolfClubEnum club)
	{
		if (club <= GolfClubEnum.Wood3)
		{
			return GolfClubType.Wood;
		}
		if (club <= GolfClubEnum.Iron5)
		{
			return GolfClubType.LongIron;
		}
		if (club <= GolfClubEnum.Iron9)
		{
			return GolfClubType.ShortIron;
		}
		if (club <= GolfClubEnum.SandWedge)
		{
			return GolfClubType.Wedge;
		}
		return GolfClubType.Putter;
	}

	#endregion

	/// <summary>The club's figures for a ball kind (the normal ball's when the kind has none).</summary>
	public ShotDistanceClubInfo GetInfo(BallKind ballKind)
	{
		ShotDistanceClubInfo info = param.shotDistanceClubInfoList.FirstOrDefault(i => i.ballKind == ballKind);
		if (info == null)
		{
			info = param.shotDistanceClubInfoList.FirstOrDefault(i => i.ballKind == BallKind.Normal);
		}
		return info;
	}

	/// <summary>Carry at full power with the player's power (for the putter, the roll).</summary>
	public float ShotBallDistance(BallKind ballKind)
	{
		return GetInfo(ballKind).distance * powerRate;
	}

	/// <summary>
	/// Where a shot lands from the ball, in the aim's space (+Z ahead): the carry for the power, turned to
	/// the right by a slice's angle and to the left by a hook's.
	/// </summary>
	public Vector3 GetShotDistance(BallKind ballKind, float power, int curveCode)
	{
		float distance = ShotBallDistance(ballKind) * power;
		float angle = SideAngle(curveCode);
		return Quaternion.AngleAxis(angle, Vector3.up) * new Vector3(0f, 0f, distance);
	}

	/// <summary>The power that carries the ball the distance (above 1 when the club cannot reach it).</summary>
	public float GetShotPower(BallKind ballKind, float distance)
	{
		float max = ShotBallDistance(ballKind);
		return max > 0f ? distance / max : 1f;
	}

	/// <summary>Degrees to the right (slice) or left (hook, negative) that a curve moves the landing point.</summary>
	public static float SideAngle(int curveCode)
	{
		SHOT_CURVE_DATA curve = MasterDataManager.Instance.Get<ShotCurveTable>().Get(curveCode);
		if (curve == null)
		{
			return 0f;
		}
		if (curve.IsSlice())
		{
			return curve.angle;
		}
		if (curve.IsHook())
		{
			return -curve.angle;
		}
		return 0f;
	}
}
