using System;
using UnityEngine;

/// <summary>
/// The touch surface behind the HUD: the first touch, a drag, the release, and a two-finger pinch (the
/// change of distance between the two touches, in pixels).
/// </summary>
public class ScreenTouchPanel : MonoBehaviour
{
	public event Action onFirstTouchScreen;
	public event Action<Vector2> onDragScreen;
	public event Action onLeaveScreen;
	public event Action<float> onPinchScreen;

	private void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			if (onFirstTouchScreen != null)
			{
				onFirstTouchScreen();
			}
		}
		else if (onLeaveScreen != null)
		{
			onLeaveScreen();
		}
	}

	private void OnDrag(Vector2 delta)
	{
		if (onDragScreen != null)
		{
			onDragScreen(delta);
		}
	}

	/// <summary>Message: a pinch by this many pixels (positive spreads the fingers).</summary>
	private void OnPinch(float delta)
	{
		if (onPinchScreen != null)
		{
			onPinchScreen(delta);
		}
	}
}
