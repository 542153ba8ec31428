using System.Collections.Generic;
using UnityEngine;
using IxreLix.Network;

/// <summary>
/// The replay battle's hole card: which hole of the set it is, and the two players with their totals.
/// </summary>
public class ReplayBattleHoleSetStartInfoUI : MonoBehaviour
{
	[SerializeField]
	private UILabel holeCountLabel;
	[SerializeField]
	private UILabel playerLabel;
	[SerializeField]
	private UILabel enemyLabel;

	public void SetHoleSetStartInfo(CharacterHoleInfo holeInfo, List<GolfPlayer> playerList)
	{
		holeCountLabel.text = (holeInfo.CurrentHoleSetIndex + 1) + "/" + holeInfo.GetHoleCount();
		GolfPlayer me = playerList.Find(p => !p.IsReplay);
		GolfPlayer enemy = playerList.Find(p => p.IsReplay);
		playerLabel.text = me == null ? string.Empty : me.CharacterInfo.Name + " " + holeInfo.PlayerTotalScore;
		enemyLabel.text = enemy == null ? string.Empty : enemy.CharacterInfo.Name + " " + holeInfo.EnemyTotalScore;
	}
}
