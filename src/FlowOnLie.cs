/*
 * Moves the target in a loop from start to end in local space and keeps it unrotated; a negative
 * Speed runs from end to start.
 */
using UnityEngine;

/// <summary>
/// コースデータの上に流れを示すテクスチャを流し続ける
/// </summary>
public class FlowOnLie : MonoBehaviour
{
	public Transform target;

	public float Speed { get; set; }

	Vector3 startPosition;
	Vector3 endPosition;
	Vector3 direction;

	void Awake()
	{
		if (target == null)
		{
			target = transform;
		}
	}

	void Update ()
	{
		target.rotation = Quaternion.identity;
		if (Speed == 0) { return; }

		var movingVec = direction * Speed;
		target.localPosition += movingVec * Time.deltaTime;

		var isForward = Speed > 0;
		var returnPosition = isForward ? startPosition : endPosition;
		var checkPosition = isForward ? endPosition : startPosition;
		var distanceVec = checkPosition - target.localPosition;

		// A negative dot means the target has passed the far end, so it jumps back; moving forward
		// from 0 to 10, reaching 10.2 resets it to 0.
		if (Vector3.Dot(distanceVec, movingVec) < 0)
		{
			target.localPosition = returnPosition;
		}
	}

	public void SetStartEndPosition(Vector3 start, Vector3 end)
	{
		startPosition = start;
		endPosition = end;
		// Until this is called the direction is zero and the target does not move.
		direction = (endPosition - startPosition).normalized;
		target.localPosition = startPosition;
	}
}
