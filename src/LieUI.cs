using UnityEngine;

/// <summary>
/// The lie of the ball (the HUD's "Lie UI"): the ground it lies on and how the ground tilts along the aim
/// ("SetGroundTilt", "UpdateGroundStatus").
/// </summary>
public class LieUI : MonoBehaviour
{
	[SerializeField]
	private UISprite groundSprite;
	[SerializeField]
	private Transform tiltIcon;
	[SerializeField]
	private UILabel tiltLabel;

	private void SetGroundTilt(Quaternion tilt)
	{
		Vector3 euler = tilt.eulerAngles;
		float slope = euler.x > 180f ? euler.x - 360f : euler.x;
		float side = euler.z > 180f ? euler.z - 360f : euler.z;
		tiltIcon.localEulerAngles = new Vector3(0f, 0f, side);
		tiltLabel.text = Mathf.RoundToInt(-slope) + "°";
	}

	private void UpdateGroundStatus(GolfPlayer player)
	{
		groundSprite.spriteName = "ground " + player.GolfBall.FixedGroundType.ToString().ToLowerInvariant();
		SetGroundTilt(player.GolfBall.GroundTilt);
	}
}
