/*
 * Fills one card of trial stages, from a start number to a last number, showing each stage's
 * number and as many trophy icons as its best cleared log earned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxreLix.Network;
using UnityEngine;

public class ProfileTrophyCard : Eagle.UI.UIBehaviour 
{
	private GameObject holeNumbers;

	private GameObject holeGrid;

	public void Awake ()
	{
		holeNumbers = gameObject.transform.FindChild("Hole Number").gameObject;
		holeGrid = gameObject.transform.FindChild("Hole Grid").gameObject;
	}

	public void SetInfo (List<CharacterTrialStageLogInfo> clearedLogs, int beginStageNumber, int lastStageNumber)
	{
		int stageNumber = beginStageNumber;
		// Children are taken in name order, and each gets the next stage number as its label;
		// slots past the last stage get an empty label.
		foreach (Transform t in holeNumbers.transform.Cast<Transform>().OrderBy(t => t.name)) {
			if (stageNumber > lastStageNumber) {
				t.GetComponent<UILabel>().text = string.Empty;
			} else {
				t.GetComponent<UILabel>().text = stageNumber.ToString();
			}
			stageNumber++;
		}
		
		stageNumber = beginStageNumber;
		foreach (Transform hole in holeGrid.transform.Cast<Transform>().OrderBy(t => t.name)) {
			if (stageNumber > lastStageNumber) {
				// Past the last stage, all trophy icons and their trophy backgrounds under BG are
				// hidden.
				foreach (Transform sub in hole.transform.Cast<Transform>().Where(t => t.gameObject.name.Contains("Trophy"))) {
					sub.gameObject.SetActive(false);
				}
				foreach (Transform sub in hole.transform.FindChild("BG").transform.Cast<Transform>().Where(t => t.gameObject.name.Contains("Trophy"))) {
					sub.gameObject.SetActive(false);
				}
				
			} else {
				int trophyCount = 0;
				// The best of several logs for one stage is used, or 0 when the stage has none.
				var clearedLogsPerStage = clearedLogs.Where(l => l.TrialStageNumber == stageNumber);
				if (clearedLogsPerStage.Any()) {
					trophyCount = clearedLogsPerStage.Select(l => l.TrophyCount).Max();
				}
				int count = 1;
				foreach (Transform sub in hole.transform.Cast<Transform>().Where(t => t.gameObject.name.Contains("Trophy")).OrderBy(t => t.name)) {
					// Icons are counted from 1 in name order; for example, 2 trophies with 3 icons
					// hides only the third.
					if (trophyCount < count) {
						sub.gameObject.SetActive(false);
					}
					count++;
				}
			}
			stageNumber++;
		}
	}
	
}
