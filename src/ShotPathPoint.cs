/*
 * Scene marker that draws its reach radius as a red wire sphere and packs priority, position and
 * range into a ShotPathPointData.
 */
using UnityEngine;

public class ShotPathPoint : MonoBehaviour
{
	[SerializeField]
	private int priority;

	[SerializeField]
	private float range;

	private void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(transform.position, range);
	}

	public ShotPathPointData GetData()
	{
		return new ShotPathPointData(priority, transform.position, range);
	}
}
