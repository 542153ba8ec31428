using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The trial stage's result screen: cleared or not, the strokes, play points and time of the play,
/// and the gold and gacha points it earned. The callback runs once the screen has been up for
/// showDuration seconds.
/// </summary>
public class TrialStageResult : MonoBehaviour
{
	[SerializeField]
	private GameObject clearObject;

	[SerializeField]
	private GameObject failedObject;

	[SerializeField]
	private UILabel strokeLabel;

	[SerializeField]
	private UILabel playPointLabel;

	[SerializeField]
	private UILabel clearTimeLabel;

	[SerializeField]
	private UILabel rewardGoldLabel;

	[SerializeField]
	private UILabel rewardGachaPointLabel;

	[SerializeField]
	private float showDuration = 1f;

	public void Show(TrialStageResultData resultData, Action onShown)
	{
		clearObject.SetActive(resultData.IsStageClear);
		failedObject.SetActive(!resultData.IsStageClear);
		strokeLabel.text = resultData.strokeCount.ToString();
		playPointLabel.text = resultData.playPoint.ToString();
		clearTimeLabel.text = TimeText(resultData.clearTime);
		rewardGoldLabel.text = resultData.rewardGold.ToString();
		rewardGachaPointLabel.text = resultData.rewardGachaPoint.ToString();
		StartCoroutine(WaitShown(onShown));
	}

	/// <summary>Milliseconds as minutes, seconds and hundredths, e.g. 83450 gives "1:23.45".</summary>
	private static string TimeText(int milliseconds)
	{
		int hundredths = milliseconds / 10;
		return string.Format("{0}:{1:00}.{2:00}", hundredths / 6000, hundredths / 100 % 60, hundredths % 100);
	}

	private IEnumerator WaitShown(Action onShown)
	{
		yield return new WaitForSeconds(showDuration);
		if (onShown != null)
		{
			onShown();
		}
	}
}
