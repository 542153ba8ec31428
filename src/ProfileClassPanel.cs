using System.Collections.Generic;
using UnityEngine;
using Eagle.UI;
using IxreLix.Network;
using CharacterInfo = IxreLix.Network.CharacterInfo;

/// <summary>
/// The profile's class detail: the character's class (rank icon and points) and the number of
/// replay battle rank records it has.
/// </summary>
public class ProfileClassPanel : UIBehaviour
{
	[SerializeField]
	private UISprite rankSprite;

	[SerializeField]
	private UILabel rankPointLabel;

	[SerializeField]
	private UILabel battleCountLabel;

	public void SetInfo(List<ReplayBattleRankLogInfo> battleRankLogs, CharacterInfo characterInfo)
	{
		rankSprite.spriteName = PlayerRankTable.GetRankIconName(characterInfo.Rank);
		rankPointLabel.text = characterInfo.RankPoints.ToString();
		battleCountLabel.text = battleRankLogs.Count.ToString();
	}
}
