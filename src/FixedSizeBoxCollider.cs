/*
 * While pressed, rescales a box collider each frame to cancel changes in the object's x and y
 * scale, and restores the stored size on click or when hover ends.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class FixedSizeBoxCollider : MonoBehaviour
{
	private Vector3 defalutColliderSize;
	private Vector3 defalutLocalScale;
	private BoxCollider boxCollider;
	private bool isPress;

	void Awake()
	{
		boxCollider = GetComponent<BoxCollider>();
		defalutColliderSize = boxCollider.size;
		defalutLocalScale = transform.localScale;
	}

	void Update()
	{
		if (isPress)
		{
			FixBoxColliderSize();
		}
	}

	public void OnPress()
	{
		isPress = true;
	}

	public void OnClick()
	{
		Reset();
	}

	public void OnHover(bool isOver)
	{
		if (isOver == false)
		{
			Reset();
		}
	}

	private void Reset()
	{
		isPress = false;
		boxCollider.size = defalutColliderSize;
	}

	private void FixBoxColliderSize()
	{
		// Scale shrunk from 1 to 0.5 gives a factor of 2, doubling the collider size so its scaled
		// extent stays the same.
		var currentXScale = defalutLocalScale.x / transform.localScale.x;
		var currentYScale = defalutLocalScale.y / transform.localScale.y;
		var current = boxCollider.size;
		current.x = defalutColliderSize.x * currentXScale;
		current.y = defalutColliderSize.y * currentYScale;
		boxCollider.size = current;
	}
}
