using UnityEngine;

/// <summary>
/// The reward screen of a trophy newly earned on the stage: which trophy (1 to 3) it is and the gold
/// and gacha points the play brought.
/// </summary>
public class TrialStageResultItem : MonoBehaviour
{
	[SerializeField]
	private UILabel trophyNumberLabel;

	[SerializeField]
	private UILabel rewardGoldLabel;

	[SerializeField]
	private UILabel rewardGachaPointLabel;

	public void Show(TrialStageResultData resultData, int trophyNumber)
	{
		trophyNumberLabel.text = trophyNumber.ToString();
		rewardGoldLabel.text = resultData.rewardGold.ToString();
		rewardGachaPointLabel.text = resultData.rewardGachaPoint.ToString();
	}
}
