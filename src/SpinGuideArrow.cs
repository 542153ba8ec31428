/*
 * Inspector pair of a guide arrow object and the direction for which it is shown.
 */
using UnityEngine;

[System.Serializable]
public class SpinGuideArrow
{
	[SerializeField] Vector2 direction;
	public Vector2 Direction { get { return direction; } }

	[SerializeField] GameObject arrowObject;
	public GameObject ArrowObject { get { return arrowObject; } }
}
