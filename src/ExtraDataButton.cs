using System;
using UnityEngine;

/// <summary>
/// A button that carries a number of its own (e.g. the index of the hole it stands for) and tells who
/// listens when it is tapped.
/// </summary>
public class ExtraDataButton : MonoBehaviour
{
	public int intExtra;

	public event Action<ExtraDataButton> onClickButton;

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	private void OnClick()
	{
		if (onClickButton != null)
		{
			onClickButton(this);
		}
	}
}
