using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The trophies of the stage after the play, one object per trophy (up to the list's length), each
/// new one of this play marked.
/// </summary>
public class TrialStageResultTrophy : MonoBehaviour
{
	[SerializeField]
	private List<GameObject> trophies = new List<GameObject>();

	[SerializeField]
	private List<GameObject> newMarks = new List<GameObject>();

	[SerializeField]
	private UILabel trophyCountLabel;

	public void Show(TrialStageResultData resultData)
	{
		for (int i = 0; i < trophies.Count; i++)
		{
			trophies[i].SetActive(i < resultData.TotalTrophyCount);
		}
		for (int i = 0; i < newMarks.Count; i++)
		{
			newMarks[i].SetActive(resultData.CurrentTrophyCount <= i && i < resultData.achievedTrophyCount);
		}
		trophyCountLabel.text = string.Format("{0} / {1}", resultData.achievedTrophyCount, trophies.Count);
	}
}
