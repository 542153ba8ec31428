/*
 * Shows the remaining seconds of a linked CountDownTimer each frame with two decimals; once time
 * runs out it shows 0.00 in the give-up colour along with the failure icon.
 */
using UnityEngine;

public class CountDownTimerUI : MonoBehaviour
{
	[SerializeField] UILabel timeLabel;
	[SerializeField] UISprite failedIcon;

	CountDownTimer countDownTimer;

	void Update()
	{
		// Nothing updates until SetupTimer links a timer.
		if (countDownTimer == null) { return; }
		var remainTime = countDownTimer.RemainTime;
		if (remainTime < 0)
		{
			remainTime = 0;
			timeLabel.color = TrialStageObjectiveUI.GiveupColor;
			failedIcon.gameObject.SetActive(true);
		}
		timeLabel.text = string.Format("{0:F2}", remainTime);
	}

	public void SetupTimer(CountDownTimer timer, float sec)
	{
		countDownTimer = timer;
		countDownTimer.EndTime = sec;
		failedIcon.gameObject.SetActive(false);
	}
}
