using UnityEngine;

/// <summary>
/// The flag over the cup, seen from anywhere on the course.
/// </summary>
public class CupPositionMarker : MonoBehaviour
{
	public void SetCupPosition(Vector3 cupPosition)
	{
		transform.position = cupPosition;
	}
}
