using UnityEngine;
using IxreLix.Network;

/// <summary>
/// One reward of an event: the reward's item (icon, rarity frame, name) and amount, and for a
/// reward tier the points it takes, marked once the current points reach them.
/// </summary>
public class EventRewardItemView : MonoBehaviour
{
	[SerializeField]
	private UISprite iconBackground;

	[SerializeField]
	private UITexture itemIcon;

	[SerializeField]
	private UILabel nameLabel;

	[SerializeField]
	private UILabel amountLabel;

	[SerializeField]
	private UILabel goalLabel;

	[SerializeField]
	private GameObject achievedObject;

	/// <summary>A reward tier: goal points to reach, current points so far.</summary>
	public void SetReward(string rewardName, int goal, int current)
	{
		SetReward(rewardName);
		goalLabel.text = goal.ToString();
		achievedObject.SetActive(current >= goal);
	}

	/// <summary>A reward alone, by its RewardTable name.</summary>
	public void SetReward(string rewardName)
	{
		REWARD_DATA reward = MasterDataManager.Instance.Get<RewardTable>().Get(rewardName);
		ITEM_DATA item = reward.GetItemData();
		// Rewards that are no item (gold, CP, points) show the reward's own name without an icon.
		if (item == null)
		{
			nameLabel.text = reward.name;
			iconBackground.spriteName = string.Empty;
			itemIcon.mainTexture = null;
		}
		else
		{
			nameLabel.text = item.name;
			iconBackground.spriteName = CharacterItemInfo.GetRaritySpriteName(item);
			ImageLoader.LoadItemIcon(item.iconPath, itemIcon);
		}
		amountLabel.text = reward.amount.ToString();
	}
}
