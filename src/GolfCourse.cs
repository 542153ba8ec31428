using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using IxreLix.Network;

/// <summary>
/// The course of a hole (the "GolfCourse" object of the course bundle) with its green, shot path and
/// result stage, and what the course's colliders are: a collider's ground type is the GroundType its
/// object's name starts with ("Green", "Fairway (2)", "Cup" ...); water, leaves and falls likewise by name
/// ("Water", "WaterHazard", "Leaf", "WaterFall", "WaterSphere").
/// </summary>
public class GolfCourse : MonoBehaviour
{
	/// <summary>Where the ball is teed up.</summary>
	[SerializeField]
	private Transform teePosition;

	private static readonly string cupName = "Cup";

	private static readonly GroundType[] namedGroundTypes = Enum.GetValues(typeof(GroundType)).Cast<GroundType>()
		.Where(t => t != GroundType.None)
		.OrderByDescending(t => t.ToString().Length)
		.ToArray();

	private List<ShotPathPointData> shotPathPoints = new List<ShotPathPointData>();

	/// <summary>The centre of the cup at the green's surface.</summary>
	public static Vector3 CupPosition { get; private set; }

	/// <summary>Whether the hole is played in hard mode (putt skills allowed).</summary>
	public static bool IsHardMode { get; set; }

	/// <summary>Which of the course's greens (cup positions) is played, from 1.</summary>
	public static int GreenNumber { get; private set; }

	public Transform TeePosition
	{
		get { return teePosition; }
	}

	public Transform resultDirect { get; private set; }

	/// <summary>
	/// Picks the green: the one the hole is set to play (a replay's or a stage's cup position), else one at
	/// random among the course's greens, which the hole then keeps.
	/// </summary>
	public static void RandomizeGreenNumber()
	{
		CharacterHoleInfo holeInfo = Eagle.SharedObjectManager.Get<CharacterHoleInfo>();
		if (holeInfo != null && holeInfo.GreenType > 0)
		{
			GreenNumber = holeInfo.GreenType;
			return;
		}
		int count = 1;
		if (holeInfo != null)
		{
			count = Mathf.Max(Resources.LoadAll(holeInfo.GetHoleData().scenePath + "/Greens").Length, 1);
		}
		GreenNumber = UnityEngine.Random.Range(1, count + 1);
		if (holeInfo != null)
		{
			holeInfo.GreenType = GreenNumber;
		}
	}

	/// <summary>
	/// Puts the green and the shot path on the course. The cup is the green's child named "Cup".
	/// </summary>
	public void Setup(GameObject green, GameObject shotPath)
	{
		GameObject greenObject = Instantiate(green) as GameObject;
		greenObject.transform.parent = transform;
		Transform cup = greenObject.transform.FindChild(cupName);
		CupPosition = cup != null ? cup.position : greenObject.transform.position;

		GameObject shotPathObject = Instantiate(shotPath) as GameObject;
		shotPathObject.transform.parent = transform;
		shotPathPoints = shotPathObject.GetComponentsInChildren<ShotPathPoint>().Select(p => p.GetData()).ToList();
	}

	/// <summary>Puts the result stage (where the players stand after a battle) on the course.</summary>
	public void SetupResultDirect(GameObject prefab)
	{
		GameObject resultObject = Instantiate(prefab) as GameObject;
		resultObject.transform.parent = transform;
		resultDirect = resultObject.transform;
	}

	/// <summary>
	/// Where to aim next: the cup when the longest club reaches it, else the shot path point of the highest
	/// priority that the longest club reaches, else the cup.
	/// </summary>
	public static Vector3 GetShotPathPoint(ClubSet clubSet, BallBehaviour ball)
	{
		Vector3 origin = ball.transform.position;
		float reach = clubSet.Where(c => !c.IsPutter()).Select(c => c.ShotBallDistance(ball.BallKind)).DefaultIfEmpty(0f).Max();
		Vector3 toCup = CupPosition - origin;
		toCup.y = 0f;
		if (ball.IsOnGreen() || toCup.magnitude <= reach)
		{
			return CupPosition;
		}
		GolfCourse course = FindObjectOfType<GolfCourse>();
		if (course == null)
		{
			return CupPosition;
		}
		ShotPathPointData best = course.shotPathPoints
			.Where(p => p.IsReachable(origin, reach))
			.OrderByDescending(p => p.Priority)
			.FirstOrDefault();
		return best != null ? best.Position : CupPosition;
	}

	#region Collider

	/// <summary>The ground type a collider's name starts with; None for other names.</summary>
	public static GroundType GetColliderGroundType(Collider collider)
	{
		string name = collider.gameObject.name;
		foreach (GroundType type in namedGroundTypes)
		{
			if (name.StartsWith(type.ToString(), StringComparison.OrdinalIgnoreCase))
			{
				return type;
			}
		}
		return GroundType.None;
	}

	public static bool IsGreenCollider(Collider collider)
	{
		return GetColliderGroundType(collider) == GroundType.Green;
	}

	/// <summary>Plain water, which only slows the ball.</summary>
	public static bool IsWaterCollider(Collider collider)
	{
		return NameIs(collider, "Water") && !IsWaterHazardCollider(collider) && !IsWaterFallCollider(collider) && !IsWaterSphereCollider(collider);
	}

	/// <summary>Water that ends the shot with a penalty.</summary>
	public static bool IsWaterHazardCollider(Collider collider)
	{
		return NameIs(collider, "WaterHazard");
	}

	public static bool IsLeafCollider(Collider collider)
	{
		return NameIs(collider, "Leaf");
	}

	public static bool IsWaterFallCollider(Collider collider)
	{
		return NameIs(collider, "WaterFall");
	}

	public static bool IsWaterSphereCollider(Collider collider)
	{
		return NameIs(collider, "WaterSphere");
	}

	private static bool NameIs(Collider collider, string prefix)
	{
		return collider.gameObject.name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
	}

	#endregion
}
