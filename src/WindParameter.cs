using UnityEngine;

/// <summary>
/// The wind display: an arrow turned to the wind's angle (degrees from the course's +Z about +Y) and its
/// velocity in m/s.
/// </summary>
public class WindParameter : MonoBehaviour
{
	[SerializeField]
	private Transform arrow;
	[SerializeField]
	private UILabel velocityLabel;

	private float angle;
	private float velocity;

	public float Angle
	{
		get { return angle; }
		set
		{
			angle = value;
			arrow.localEulerAngles = new Vector3(0f, 0f, -angle);
		}
	}

	public float Velocity
	{
		get { return velocity; }
		set
		{
			velocity = value;
			velocityLabel.text = velocity.ToString("F1") + "m/s";
		}
	}
}
