using UnityEngine;

/// <summary>
/// The outcome of a replay battle: won, lost or drawn, with the scores (strokes against par) of the
/// player and of the opponent. SetInfo() shows the hole set's totals so far (HoleResultInfo).
/// </summary>
public class ReplayBattleIssue : MonoBehaviour
{
	[SerializeField]
	private GameObject winObject;

	[SerializeField]
	private GameObject loseObject;

	[SerializeField]
	private GameObject drawObject;

	[SerializeField]
	private UILabel playerScoreLabel;

	[SerializeField]
	private UILabel enemyScoreLabel;

	public void SetInfo()
	{
		SetInfo(HoleResultInfo.Total());
	}

	public void SetInfo(HoleResultInfo.TotalData totalData)
	{
		winObject.SetActive(totalData.IsWin());
		loseObject.SetActive(totalData.IsLose());
		drawObject.SetActive(totalData.IsDraw());
		playerScoreLabel.text = ScoreText(totalData.playerScore);
		enemyScoreLabel.text = ScoreText(totalData.enemyScore);
	}

	/// <summary>Over par with a sign, e.g. "+2", "-1", "0".</summary>
	private static string ScoreText(int score)
	{
		return score > 0 ? "+" + score : score.ToString();
	}
}
