using UnityEngine;

/// <summary>
/// The trail of the ghost ball that previews a shot: it is drawn until the ghost first touches the ground,
/// then the ghost is gone after the trail's time.
/// </summary>
public class GhostBallTrailRenderer : MonoBehaviour
{
	public void OnBallTouchGround(BallBehaviour ball, Collision collision, bool isFirstTouch)
	{
		if (!isFirstTouch)
		{
			return;
		}
		TrailRenderer trail = ball.GetComponent<TrailRenderer>();
		Destroy(ball.gameObject, trail != null ? trail.time : 0f);
	}
}
