/*
 * Fills the trophy detail: totals, counts of cleared stages by trophy level, and one card under
 * the grid for each block of 20 stages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Eagle.UI;
using IxreLix.Network;


public class ProfileTrophyPanel : UIBehaviour 
{
	[SerializeField]
	private UILabel trophyCountLabel;

	[SerializeField]
	private UILabel trialHoleCountLabel;

	[SerializeField]
	private UILabel trophy1Label;

	[SerializeField]
	private UILabel trophy2Label;

	[SerializeField]
	private UILabel trophy3Label;

	[SerializeField]
	private UIGrid grid;

	public void SetInfo(int trophyCount, int trialUnlockedHoleCount, int trialHoleCount, List<CharacterTrialStageLogInfo> logs) {
		// Each stage can give up to three trophies, so the maximum is three times the stage count.
		trophyCountLabel.text = string.Format("{0} / {1}", trophyCount, trialHoleCount * 3);
		trialHoleCountLabel.text = string.Format("{0} / {1}", trialUnlockedHoleCount, trialHoleCount);

		IEnumerable<CharacterTrialStageLogInfo> clearedLogs = logs.Where(l => l.IsStageCleared);
		// Each threshold counts cleared logs, so a 3-trophy log adds to all three labels.
		trophy1Label.text = clearedLogs.Count(l => l.TrophyCount > 0).ToString();
		trophy2Label.text = clearedLogs.Count(l => l.TrophyCount > 1).ToString();
		trophy3Label.text = clearedLogs.Count(l => l.TrophyCount > 2).ToString();

		// For example, 45 stages gives cards starting at 1, 21 and 41. ToList runs the filter at
		// once, so each card gets logs for stages begin+1 to begin+20 using the current begin.
		for (int begin = 0; begin < trialHoleCount; begin += 20) {
			AddCard(clearedLogs.Where(l => begin < l.TrialStageNumber && l.TrialStageNumber < begin + 21).ToList(), begin + 1, Mathf.Min(begin + 21, trialHoleCount));
		}
	}

	private void AddCard (List<CharacterTrialStageLogInfo> clearedLogs, int beginStageNumber, int lastStageNumber)
	{

		GameObject cardObject = UIBehaviour.LoadChildUIFromPath(grid.transform, "UIs/ProfileHUD/Profile Trophy HoleSet Card");
		var card = cardObject.GetComponent<ProfileTrophyCard> ();
		card.SetInfo (clearedLogs, beginStageNumber, lastStageNumber);
	}

	
}
