/*
 * Fills reward slots in order for one player, looking each code up in the reward master table for
 * its icon, background, amount and chat-stamp flag. Reset hides every slot and the whole panel and
 * clears the id to -1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using IxreLix.Network;

public class RealtimeReward : MonoBehaviour {

	[System.Serializable]
	public class RealtimeRewardInfo {
		public UISprite iconBg;
		public UITexture itemIcon;
		public UILabel quantityLabel;
		public UISprite stampBg;
	}

	[SerializeField] public List<RealtimeRewardInfo> rewardList;

	public int PlayerId { get { return playerId; } }

	private int playerId = -1;

	public void SetRewardInfo(int playerId, List<string> rewards) {
		this.playerId = playerId;
		var master = MasterDataManager.Instance;
		// Slot i shows reward i, so there must be no more rewards than slots, and slots past the
		// count keep their earlier state unless Reset ran.
		for(var i = 0; i < rewards.Count; i++) {
			// The icon background's parent acts as the slot root that is shown or hidden.
			rewardList[i].iconBg.transform.parent.gameObject.SetActive(true);
			var rewardInfo = master.Get<RewardTable>().Get(rewards[i]);
			var itemData = rewardInfo.GetItemData();
			rewardList[i].iconBg.spriteName = CharacterItemInfo.GetIconBackgroundSpriteName(itemData, false);
			ImageLoader.LoadItemIcon(itemData.iconPath, rewardList[i].itemIcon);
			rewardList[i].quantityLabel.text = rewardInfo.amount.ToString();
			// The stamp background is optional per slot and shows only for chat-stamp items.
			if (rewardList[i].stampBg != null) {
				rewardList[i].stampBg.gameObject.SetActive(itemData.IsChatStamp);
			}
		}
	}

	public void Reset() {
		playerId = -1;
		foreach(var r in rewardList) {
			r.iconBg.transform.parent.gameObject.SetActive(false);
		}
		gameObject.SetActive(false);
	}
}
