/*
 * Holds a serialized friction value on a scene component, readable and settable at runtime.
 */
using UnityEngine;

public class ObstacleParam : MonoBehaviour
{
	[SerializeField]
	private float friction;

	public float Friction
	{
		get { return friction; }
		set { friction = value; }
	}
}
