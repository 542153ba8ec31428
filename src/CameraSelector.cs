using System;
using UnityEngine;

/// <summary>
/// The course's camera rig ("GolfCourseObjects/CameraRoot"): the appearance camera that flies along
/// the course path when the hole opens, the address camera behind the player, and the putting camera
/// on the green. One of them is active at a time; every mode change is told through onCameraChanged.
/// </summary>
public class CameraSelector : MonoBehaviour
{
	public enum CameraMode
	{
		Appearance,
		PlayerAddress,
		PlayerPutting,
	}

	[SerializeField]
	private Camera appearanceCamera;
	[SerializeField]
	private Camera addressCamera;
	[SerializeField]
	private Camera puttingCamera;
	/// <summary>How far one step of cameraPos raises the address camera.</summary>
	[SerializeField]
	private float heightPerCameraPos = 0.1f;
	[SerializeField]
	private float minFieldOfView = 20f;
	[SerializeField]
	private float maxFieldOfView = 60f;
	/// <summary>Degrees of field of view per pixel of pinch.</summary>
	[SerializeField]
	private float pinchSpeed = 0.1f;
	/// <summary>Where the result camera stands, from the result position (a draw frames both players
	/// from farther back).</summary>
	[SerializeField]
	private Vector3 resultCameraOffset = new Vector3(0f, 1.2f, 3.5f);
	[SerializeField]
	private Vector3 drawResultCameraOffset = new Vector3(0f, 1.2f, 4.5f);

	private static readonly string coursePathClipName = "CoursePathCamera";

	private float addressCameraBaseHeight;

	public event Action<CameraMode> onCameraChanged;

	/// <summary>
	/// How far the player raised the address camera with the camera slider (0 = at the player's
	/// eyes).
	/// </summary>
	public float cameraPos;

	public CameraMode Mode { get; private set; }

	/// <summary>The fly-over along the course path, played by the appearance camera.</summary>
	public AnimationClip CoursePathCameraAnimation { get; set; }

	/// <summary>The camera of the current mode.</summary>
	public Camera ActiveCamera
	{
		get
		{
			switch (Mode)
			{
			case CameraMode.PlayerAddress:
				return addressCamera;
			case CameraMode.PlayerPutting:
				return puttingCamera;
			default:
				return appearanceCamera;
			}
		}
	}

	private void Start()
	{
		addressCameraBaseHeight = addressCamera.transform.localPosition.y;
		if (CoursePathCameraAnimation != null)
		{
			Animation pathAnimation = appearanceCamera.GetComponent<Animation>();
			if (pathAnimation == null)
			{
				pathAnimation = appearanceCamera.gameObject.AddComponent<Animation>();
			}
			pathAnimation.AddClip(CoursePathCameraAnimation, coursePathClipName);
			pathAnimation.Play(coursePathClipName);
		}
		ChangeMode(CameraMode.Appearance);
	}

	private void LateUpdate()
	{
		Vector3 position = addressCamera.transform.localPosition;
		position.y = addressCameraBaseHeight + cameraPos * heightPerCameraPos;
		addressCamera.transform.localPosition = position;
	}

	/// <summary>
	/// A shot can be taken only from a player's camera.
	/// </summary>
	public bool IsShottableCamera()
	{
		return Mode == CameraMode.PlayerAddress || Mode == CameraMode.PlayerPutting;
	}

	/// <summary>
	/// Zooms the player's camera: spreading the fingers (a positive delta) zooms in.
	/// </summary>
	public void OnPinch(float delta)
	{
		if (!IsShottableCamera())
		{
			return;
		}
		Camera camera = ActiveCamera;
		camera.fieldOfView = Mathf.Clamp(camera.fieldOfView - delta * pinchSpeed, minFieldOfView, maxFieldOfView);
	}

	/// <summary>
	/// Turns the camera to the replay battle's result stage at position, where the two players stand.
	/// </summary>
	public void SetReplayBattleResultMode(bool isDraw, Vector3 position)
	{
		Camera camera = ActiveCamera;
		camera.transform.position = position + (isDraw ? drawResultCameraOffset : resultCameraOffset);
		camera.transform.LookAt(position + Vector3.up);
	}

	/// <summary>
	/// Message: the player takes the address; the address camera takes over (at the address already,
	/// nothing changes, so a shot gauge just started keeps running).
	/// </summary>
	private void OnPlayerAddress()
	{
		if (Mode != CameraMode.PlayerAddress)
		{
			ChangeMode(CameraMode.PlayerAddress);
		}
	}

	/// <summary>
	/// Message: a ball was hit; the appearance camera watches it until the next address.
	/// </summary>
	private void OnWatchShot()
	{
		ChangeMode(CameraMode.Appearance);
	}

	private void ChangeMode(CameraMode mode)
	{
		Mode = mode;
		appearanceCamera.enabled = mode == CameraMode.Appearance;
		addressCamera.enabled = mode == CameraMode.PlayerAddress;
		puttingCamera.enabled = mode == CameraMode.PlayerPutting;
		if (onCameraChanged != null)
		{
			onCameraChanged(mode);
		}
	}
}
