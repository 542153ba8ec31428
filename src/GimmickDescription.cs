/*
 * Sets the description text and plays its tween forward.
 */
using UnityEngine;

public class GimmickDescription : MonoBehaviour
{
	[SerializeField] UIPlayTween uiPlayTween;
	[SerializeField] UILabel uiLabel;
	[SerializeField] UISprite background;

	public void Play(string text)
	{
		uiLabel.text = text;
		uiPlayTween.Play(true);
	}
}
