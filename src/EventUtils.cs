/*
 * Three Unity components fill the stage-result screen widgets for the event from its result and
 * reward data. One shows the current distance against the next reward's goal, one shows a reward
 * item with its rarity background, icon and goal distance, and one shows the failed and new-record
 * flags with the distances. Each is filled by one setter call.
 */
using UnityEngine;

public class DriconEventStageResultNextTarget : MonoBehaviour
{
	[SerializeField] UILabel scoreCurrentLabel;
	[SerializeField] UILabel scoreGoalLabel;
	[SerializeField] EventRewardItemView rewardItemView;
	
	public void SetResultData(DriconEventStageResultData resultData)
	{
		// The integer value goes to both the label and SetReward, so the label and the reward view
		// work from the same number.
		int currentYards = (int)resultData.resultYards;
		var nextReward = resultData.nextReward;
		scoreCurrentLabel.text = currentYards + "y";
		scoreGoalLabel.text = nextReward.distance_yards + "y";
		rewardItemView.SetReward(nextReward.master_reward_name, nextReward.distance_yards, currentYards);
	}
}

public class DriconEventStageResultReward : MonoBehaviour
{
	[SerializeField] UILabel itemNameLabel;
	[SerializeField] UISprite itemIconBg;
	[SerializeField] UITexture itemIcon;
	[SerializeField] UILabel goalDistanceLabel;

	public void SetRewardData(DRICON_EVENT_DISTANCE_REWARD_DATA rewardData)
	{
		ITEM_DATA item = rewardData.GetRewardData().GetItemData();
		itemNameLabel.text = item.name;
		itemIconBg.spriteName = IxreLix.Network.CharacterItemInfo.GetRaritySpriteName(item);
		ImageLoader.LoadItemIcon(item.iconPath, itemIcon);
		goalDistanceLabel.text = rewardData.distance_yards + " y";
		ResetTween();
	}

	/// <summary>
	/// Resets every UITweener under this object and plays it forward, so the animation restarts
	/// each time a reward is set.
	/// </summary>
	void ResetTween()
	{
		var tweens = GetComponentsInChildren<UITweener>();
		foreach( var t in tweens )
		{
			t.Reset();
			t.Play(true);
		}
	}
}

public class DriconEventStageResultScore : MonoBehaviour
{
	[SerializeField] UISprite failedIcon;
	[SerializeField] UISprite newRecordIcon;
	[SerializeField] UILabel resultYardsLabel;
	[SerializeField] UILabel recordYardsLabel;

	public void SetResultData(DriconEventStageResultData resultData)
	{
		failedIcon.enabled = resultData.IsFailed;
		newRecordIcon.enabled = resultData.IsNewRecord;
		// A failed run leaves the result label blank, but the record distance is still shown.
		resultYardsLabel.text = ( resultData.IsFailed ) ? string.Empty : resultData.resultYards + " y";
		recordYardsLabel.text = resultData.recordYards + " y";
	}
}
