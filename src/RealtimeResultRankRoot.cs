using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The score and play points of each member after a battle, one RealtimeResultRank per member slot.
/// Show displays the root and the slots that hold a player; Hide clears every slot.
/// </summary>
public class RealtimeResultRankRoot : MonoBehaviour {

	/// <summary>
	/// One per member slot; index i belongs to the player in slot i.
	/// </summary>
	[SerializeField] private List<RealtimeResultRank> rankList;

	public void Add(RealtimePlayer player, int index) {
		rankList[index].PutInfo(player.UserId, player.Score, player.PlayPoints);
	}

	/// <summary>
	/// playerId is the member's RealtimePlayer.UserId.
	/// </summary>
	public void Remove(int playerId) {
		RealtimeResultRank rank = rankList.FirstOrDefault(r => r.PlayerId == playerId);
		if (rank != null) {
			rank.Reset();
		}
	}

	public void Show() {
		gameObject.SetActive(true);
		foreach (RealtimeResultRank rank in rankList) {
			rank.gameObject.SetActive(rank.PlayerId != -1);
		}
	}

	public void Hide() {
		rankList.ForEach(rank => rank.Reset());
		gameObject.SetActive(false);
	}
}
