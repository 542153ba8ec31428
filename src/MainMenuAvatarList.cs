using System;
using System.Collections.Generic;
using UnityEngine;
using IxreLix.Network;
using CharacterInfo = IxreLix.Network.CharacterInfo;

/// <summary>
/// The avatars of the main menu, standing in a ring seen by the list's own camera: the player first,
/// then guild mates, up to maxAvatarCount. Rotate turns the ring one place so the next avatar comes to
/// the front (FirstAvatar); the turn takes rotationDuration and raises onRotationStart and
/// onRotationFinished.
/// </summary>
public class MainMenuAvatarList : MonoBehaviour
{
	[SerializeField]
	private MainMenuAvatar avatarPrefab;

	[SerializeField]
	private Transform avatarRoot;

	[SerializeField]
	private Camera usingCamera;

	[SerializeField]
	private int maxAvatarCount = 5;

	[SerializeField]
	private float ringRadius = 3f;

	[SerializeField]
	private float rotationDuration = 0.5f;

	public event Action onRotationStart;

	public event Action onRotationFinished;

	private readonly List<MainMenuAvatar> avatars = new List<MainMenuAvatar>();

	/// <summary>Index of the avatar in front.</summary>
	private int firstIndex;

	private float rotationFrom;

	private float rotationTo;

	private float rotationTime;

	public Camera UsingCamera
	{
		get { return usingCamera; }
	}

	public bool IsFull
	{
		get { return avatars.Count >= maxAvatarCount; }
	}

	public int AvatarCount
	{
		get { return avatars.Count; }
	}

	public bool IsRotateEnable { get; set; }

	public bool IsRotating { get; private set; }

	/// <summary>The avatar in front; null while the list is empty.</summary>
	public MainMenuAvatar FirstAvatar
	{
		get { return avatars.Count == 0 ? null : avatars[firstIndex]; }
	}

	/// <summary>
	/// Adds the character's avatar at the next place of the ring; null when the list is full.
	/// </summary>
	public MainMenuAvatar AddAvatar(CharacterInfo character, CharacterEquipmentInfo equipment)
	{
		if (IsFull)
		{
			return null;
		}
		MainMenuAvatar avatar = NGUITools.AddChild(avatarRoot.gameObject, avatarPrefab.gameObject).GetComponent<MainMenuAvatar>();
		avatars.Add(avatar);
		avatar.Setup(character, equipment);
		PlaceAvatars();
		return avatar;
	}

	/// <summary>
	/// Turns the ring one place (direction 1 brings the next avatar to the front, -1 the previous);
	/// ignored while rotation is disabled or a turn is under way.
	/// </summary>
	public void Rotate(int direction)
	{
		if (!IsRotateEnable || IsRotating || avatars.Count < 2)
		{
			return;
		}
		firstIndex = (firstIndex + direction + avatars.Count) % avatars.Count;
		rotationFrom = avatarRoot.localEulerAngles.y;
		rotationTo = rotationFrom - direction * StepAngle;
		rotationTime = 0f;
		IsRotating = true;
		if (onRotationStart != null)
		{
			onRotationStart();
		}
	}

	private float StepAngle
	{
		get { return 360f / Mathf.Max(1, avatars.Count); }
	}

	private void Update()
	{
		if (!IsRotating)
		{
			return;
		}
		rotationTime += Time.deltaTime;
		float rate = rotationDuration <= 0f ? 1f : Mathf.Clamp01(rotationTime / rotationDuration);
		avatarRoot.localEulerAngles = new Vector3(0f, Mathf.Lerp(rotationFrom, rotationTo, rate), 0f);
		if (rate < 1f)
		{
			return;
		}
		IsRotating = false;
		PlaceAvatars();
		if (onRotationFinished != null)
		{
			onRotationFinished();
		}
	}

	/// <summary>
	/// Spreads the avatars evenly on the ring, the front one nearest the camera, each facing out.
	/// </summary>
	private void PlaceAvatars()
	{
		avatarRoot.localEulerAngles = Vector3.zero;
		for (int i = 0; i < avatars.Count; i++)
		{
			float angle = (i - firstIndex) * StepAngle;
			Transform t = avatars[i].transform;
			t.localPosition = Quaternion.Euler(0f, angle, 0f) * new Vector3(0f, 0f, -ringRadius);
			t.localEulerAngles = new Vector3(0f, angle + 180f, 0f);
		}
	}
}
