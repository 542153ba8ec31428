/*
 * Spins the target about Y from drag input and moves the camera along its local Z from scroll
 * input; the handlers only store values, which FixedUpdate applies.
 */
using UnityEngine;

public class AvatarViewerCameraControl : MonoBehaviour
{
	const float acceleration = 0.7f; // 캐릭터 방향 회전을 위해 선언
	const float damping = 0.9f;		// 회전을 시시 감속하기 위해

	[SerializeField] Transform target = null;
	[SerializeField] Transform mainCamera = null;

	float rotateY = 0f;
	bool pressed = false;
	float zoomDelta = 0f;
	float zoomAcceleration = 1f;

	void OnDrag(Vector2 delta)
	{
		this.rotateY = -delta.x * acceleration; // 방향 변수에 x변수를 넣어준다.
	}

	void OnPress(bool isPressed)
	{
		this.pressed = isPressed;
	}

	void OnScroll(float delta)
	{
		zoomDelta += delta * zoomAcceleration;
	}

	void FixedUpdate ()
	{
		RotateObject();
		ZoomCamera();
	}

	void RotateObject()
	{
		if (target == null || rotateY == 0f)
			return;

		target.Rotate(0f, rotateY, 0f);
		// While pressed the factor is 0.45, so a spin of 1.0 becomes 0.45 on the next step instead
		// of 0.9.
		rotateY *= damping * (pressed ? 0.5f : 1f);
		if (Mathf.Approximately(rotateY, 0f))
			rotateY = 0f;
	}

	void ZoomCamera()
	{
		if (mainCamera == null)
			return;

		mainCamera.transform.Translate(0f, 0f, zoomDelta);
		zoomDelta = 0f;
	}
}
