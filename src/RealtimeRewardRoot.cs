using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The rewards of a finished battle, one RealtimeReward per member slot. Show displays the root and the
/// slots that hold a player; Hide clears every slot.
/// </summary>
public class RealtimeRewardRoot : MonoBehaviour {

	/// <summary>
	/// One per member slot; index i belongs to the player in slot i.
	/// </summary>
	[SerializeField] private List<RealtimeReward> rewardList;

	public void Add(RealtimePlayer player, int index) {
		rewardList[index].Reset();
		rewardList[index].SetRewardInfo(player.UserId, player.Rewards);
	}

	/// <summary>
	/// playerId is the member's RealtimePlayer.UserId.
	/// </summary>
	public void Remove(int playerId) {
		RealtimeReward reward = rewardList.FirstOrDefault(r => r.PlayerId == playerId);
		if (reward != null) {
			reward.Reset();
		}
	}

	public void Show() {
		gameObject.SetActive(true);
		foreach (RealtimeReward reward in rewardList) {
			reward.gameObject.SetActive(reward.PlayerId != -1);
		}
	}

	public void Hide() {
		rewardList.ForEach(reward => reward.Reset());
		gameObject.SetActive(false);
	}
}
