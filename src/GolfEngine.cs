using System;
using UnityEngine;

/// <summary>
/// The rules of a shot on the course scene: the hole's scorer and player, the wind, the nice-shot range,
/// and how the gauge's power and impact become the ball's launch. Shots are announced through onShoot and
/// onShotFinished (the shot recorder listens).
/// </summary>
public static class GolfEngine
{
	/// <summary>How the lie the ball is played from changes the shot.</summary>
	public class GroundEffect
	{
		private GroundEffect(float powerRate, float impactErrorRate)
		{
			PowerRate = powerRate;
			ImpactErrorRate = impactErrorRate;
		}

		/// <summary>The share of the power the ball gets.</summary>
		public float PowerRate { get; private set; }

		/// <summary>How much more a missed impact turns the ball aside.</summary>
		public float ImpactErrorRate { get; private set; }

		/// <summary>The rough takes a tenth of the power, a bunker a quarter (a third more side error).</summary>
		public static GroundEffect Of(GroundType groundType)
		{
			switch (groundType)
			{
				case GroundType.Rough:
					return new GroundEffect(0.9f, 1.2f);
				case GroundType.Bunker:
					return new GroundEffect(0.75f, 1.3f);
				default:
					return new GroundEffect(1f, 1f);
			}
		}
	}

	/// <summary>Nice-shot range on the gauge before the player's stability adds to it.</summary>
	private static readonly float baseNiceShotRange = 0.05f;

	/// <summary>Within this distance of the cup (off the green) a shot is an approach shot.</summary>
	private static readonly float approachDistance = 50f;

	/// <summary>Degrees a ball is turned aside by an impact at the end of the gauge.</summary>
	private static readonly float maxImpactErrorAngle = 12f;

	/// <summary>Wind acceleration for each unit of wind velocity.</summary>
	private static readonly float windForceRatio = 0.05f;

	/// <summary>
	/// The linear drag a rolling ball has on the green (BallBehaviour's ground drag on the green should be
	/// this), from which a putt's speed for its distance is worked out.
	/// </summary>
	public static readonly float PuttRollDrag = 1f;

	/// <summary>Magnus force of BallBehaviour.UpdateInAir for each unit of CurveParam.</summary>
	private static readonly float curveForceRatio = 0.001f;

	private static readonly float raycastHeight = 1000f;

	public static event Action<ShotRecord> onShoot;
	public static event Action<ShotRecord> onShotFinished;

	public static Scorerer Scorerer { get; set; }

	/// <summary>The player whose shot is being played.</summary>
	public static GolfPlayer Player { get; set; }

	public static float WindVelocity { get; set; }

	/// <summary>The direction the wind blows to (a unit vector on the ground).</summary>
	public static Vector3 WindDirection { get; set; }

	/// <summary>
	/// A new course scene: no scorer, player or wind yet, and no listeners left from the last one.
	/// </summary>
	public static void Initialize(int courseCode)
	{
		Scorerer = null;
		Player = null;
		WindVelocity = 0f;
		WindDirection = Vector3.forward;
		onShoot = null;
		onShotFinished = null;
	}

	/// <summary>The wind's push on a ball in the air.</summary>
	public static Vector3 WindForce
	{
		get { return WindDirection * WindVelocity * windForceRatio; }
	}

	/// <summary>A shot toward the cup from close by, off the green.</summary>
	public static bool IsApproachShot(BallBehaviour ball)
	{
		return !ball.IsOnGreen() && ball.RemainDistance <= approachDistance;
	}

	/// <summary>The point on the ground under (or over) the position.</summary>
	public static Vector3 AdjustToGround(Vector3 position)
	{
		int layerMask = LayerMask.GetMask("Ground");
		Vector3 origin = position + Vector3.up * raycastHeight;
		RaycastHit[] hits = Physics.RaycastAll(origin, Vector3.down, raycastHeight * 2f, layerMask);
		float nearest = float.MaxValue;
		foreach (RaycastHit hit in hits)
		{
			if (hit.collider.isTrigger || hit.distance >= nearest)
			{
				continue;
			}
			nearest = hit.distance;
			position = hit.point;
		}
		return position;
	}

	/// <summary>The share of the gauge around the centre that counts as a nice shot.</summary>
	public static float GetNiceShotRange(GolfPlayer player)
	{
		return baseNiceShotRange + player.AdditionalNiceShotRange / 100f;
	}

	/// <summary>How an impact at this point of the gauge counts.</summary>
	public static ShotImpactType GetImpactType(GolfPlayer player, float impactPoint)
	{
		float error = Mathf.Abs(impactPoint);
		if (error <= GetNiceShotRange(player))
		{
			return ShotImpactType.Nice;
		}
		return error >= 1f ? ShotImpactType.Miss : ShotImpactType.Normal;
	}

	/// <summary>
	/// Launches the player's ball for the gauge's power and impact: toward the point the club carries it
	/// for that power and curve, turned aside by a missed impact (less with more control), with the
	/// club's backspin. A putt rolls the ball; other clubs fly it. The record is announced through onShoot
	/// (a preview shot has none).
	/// </summary>
	public static void Shoot(GolfPlayer player, float power, float impactPoint, ShotRecord record)
	{
		BallBehaviour ball = player.GolfBall;
		GolfClub club = player.CurrentClub;
		GroundEffect groundEffect = GroundEffect.Of(ball.FixedGroundType);
		ShotDistanceClubInfo info = club.GetInfo(ball.BallKind);

		float shotPower = Mathf.Max(power, 0f) * groundEffect.PowerRate;
		Vector3 landing = club.GetShotDistance(ball.BallKind, shotPower, player.ShotCurveType.code);
		float error = impactPoint;
		if (Mathf.Abs(error) <= GetNiceShotRange(player))
		{
			error = 0f;
		}
		float errorAngle = Mathf.Clamp(error, -1f, 1f) * maxImpactErrorAngle * groundEffect.ImpactErrorRate * 100f / (100f + player.Control);
		Quaternion aim = ball.ShotRotation * Quaternion.AngleAxis(errorAngle, Vector3.up);

		ball.SetupWindStatus(WindDirection, WindVelocity);
		ball.WindForce = WindForce;
		ball.CurveParam = 0f;

		if (club.IsPutter())
		{
			// The ball rolls from the start: its speed becomes rolling after the first contact (5/7 of it
			// for a solid ball), then the green's drag stops it after speed / drag.
			float speed = landing.magnitude * PuttRollDrag * 7f / 5f;
			ball.Putt(aim * Vector3.forward, speed * ball.rigidbody.mass, Vector3.zero);
		}
		else
		{
			Vector3 start = ball.transform.position;
			Vector3 target = AdjustToGround(start + aim * landing);
			float launchAngle = info.launchAngle + player.ShotCurveType.loft;
			Vector3 velocity = LaunchVelocity(start, target, launchAngle, info.backSpin);
			velocity = Curve(velocity, player.ShotCurveType, target - start, ball);
			Vector3 torque = aim * new Vector3(-info.backSpin, 0f, 0f) * BallInertia(ball);
			ball.Shoot(velocity.normalized, velocity.magnitude * ball.rigidbody.mass, torque);
		}

		if (onShoot != null && record != null)
		{
			onShoot(record);
		}
	}

	/// <summary>The shot's ball came to rest; the record is announced through onShotFinished.</summary>
	public static void FinishShot(ShotRecord record)
	{
		if (onShotFinished != null)
		{
			onShotFinished(record);
		}
	}

	/// <summary>
	/// The launch velocity at the angle that lands on the target under gravity, the backspin's lift taken
	/// off (BallBehaviour.UpdateInAir lifts the ball by the spin times 0.001).
	/// </summary>
	private static Vector3 LaunchVelocity(Vector3 start, Vector3 target, float launchAngle, float backSpin)
	{
		Vector3 flat = target - start;
		float height = flat.y;
		flat.y = 0f;
		float distance = flat.magnitude;
		float gravity = Mathf.Max(-Physics.gravity.y - backSpin * curveForceRatio, 0.1f);
		float angle = Mathf.Clamp(launchAngle, 1f, 80f) * Mathf.Deg2Rad;
		float cos = Mathf.Cos(angle);
		float tan = Mathf.Sin(angle) / cos;
		float denominator = 2f * cos * cos * (distance * tan - height);
		if (denominator <= 0.01f)
		{
			denominator = 2f * cos * cos * distance * tan;
		}
		float speed = distance > 0f ? Mathf.Sqrt(gravity * distance * distance / denominator) : 0f;
		Vector3 direction = distance > 0f ? flat / distance : Vector3.forward;
		return direction * speed * cos + Vector3.up * speed * Mathf.Sin(angle);
	}

	/// <summary>
	/// A hook or slice bends the flight: the ball sets off to the other side and a sideways force
	/// (CurveParam) brings it back onto the landing point, half the curve's additive angle out at most.
	/// </summary>
	private static Vector3 Curve(Vector3 velocity, SHOT_CURVE_DATA curve, Vector3 toTarget, BallBehaviour ball)
	{
		if (!curve.IsHCurve())
		{
			return velocity;
		}
		Vector3 flat = new Vector3(velocity.x, 0f, velocity.z);
		float horizontalSpeed = flat.magnitude;
		float time = 2f * velocity.y / Mathf.Max(-Physics.gravity.y, 0.1f);
		if (horizontalSpeed <= 0f || time <= 0f)
		{
			return velocity;
		}
		toTarget.y = 0f;
		float bulge = toTarget.magnitude * (float)Math.Tan(curve.additive * Mathf.Deg2Rad) * 0.5f;
		float sideAcceleration = 8f * bulge / (time * time) * (curve.IsSlice() ? 1f : -1f);
		ball.CurveParam = sideAcceleration / curveForceRatio;
		Vector3 right = Vector3.Cross(Vector3.up, flat / horizontalSpeed);
		return velocity - right * sideAcceleration * time * 0.5f;
	}

	/// <summary>A solid ball's inertia, so a torque impulse gives the spin asked for.</summary>
	private static float BallInertia(BallBehaviour ball)
	{
		return 0.4f * ball.rigidbody.mass * ball.BallRadius * ball.BallRadius;
	}
}
