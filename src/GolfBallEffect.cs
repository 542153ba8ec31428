using UnityEngine;

/// <summary>
/// The ball's own effects: its trail shows while the ball flies (a shot is active and the ball is off
/// the ground).
/// </summary>
public class GolfBallEffect : MonoBehaviour
{
	[SerializeField]
	private TrailRenderer trail;

	private BallBehaviour ball;

	private void Awake()
	{
		ball = GetComponent<BallBehaviour>();
	}

	private void OnDisable()
	{
		trail.enabled = false;
	}

	private void Update()
	{
		trail.enabled = ball.IsShotActive && !ball.IsTouchGround;
	}
}
