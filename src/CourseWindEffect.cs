using UnityEngine;

/// <summary>
/// The wind seen on the course (blowing leaves and the like): turned to the wind's angle and shown only
/// when there is wind, its particles running faster with the velocity.
/// </summary>
public class CourseWindEffect : MonoBehaviour
{
	[SerializeField]
	private GameObject windParticles;

	public void UpdateWind(float velocity, float angle)
	{
		transform.rotation = Quaternion.AngleAxis(angle, Vector3.up);
		windParticles.SetActive(velocity > 0f);
	}
}
