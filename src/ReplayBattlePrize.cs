using System.Linq;
using UnityEngine;
using IxreLix.Network;

/// <summary>
/// The replay battle's rewards: the rank reached and how many holes were unlocked.
/// </summary>
public class ReplayBattlePrize : MonoBehaviour
{
	[SerializeField]
	private UISprite rankSprite;
	[SerializeField]
	private UILabel unlockedHoleLabel;

	public void SetInfo(ReplayBattleRewardInfo rewardInfo, PLAYER_RANK_DATA rankData)
	{
		rankSprite.spriteName = rankData == null ? string.Empty : rankData.GetIconName();
		int unlocked = rewardInfo.UnlockedHoleIds == null ? 0 : rewardInfo.UnlockedHoleIds.Count(id => id.HasValue);
		unlockedHoleLabel.text = unlocked.ToString();
	}
}
