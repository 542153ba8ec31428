using System.Collections;
using IxreLix.Network;
using UnityEngine;

/// <summary>
/// The hole's score when the ball is holed ("Score Birdie", "Score Par" ...), shown for its time; the HUD
/// then hears OnHoleScoreLabelFinished.
/// </summary>
public class HoleScoreTexture : MonoBehaviour
{
	[SerializeField]
	private UISprite scoreSprite;
	[SerializeField]
	private UILabel strokeLabel;
	[SerializeField]
	private float showTime = 2f;

	public void StartAnimation(int strokeCount, int score)
	{
		string spriteName = CharacterHoleInfo.GetScoreSpriteName(strokeCount, strokeCount - score);
		scoreSprite.spriteName = spriteName ?? string.Empty;
		strokeLabel.text = strokeCount.ToString();
		StopAllCoroutines();
		StartCoroutine(Finish());
	}

	private IEnumerator Finish()
	{
		yield return new WaitForSeconds(showTime);
		SendMessageUpwards("OnHoleScoreLabelFinished");
	}
}
