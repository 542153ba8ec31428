using UnityEngine;

/// <summary>
/// One side of the battle's player panel ("Player" or "Enemy"): the name, the total score so far, this
/// hole's strokes, and the mark of whose shot it is.
/// </summary>
public class GolfPlayerInfo : MonoBehaviour
{
	[SerializeField]
	private UILabel nameLabel;
	[SerializeField]
	private UILabel totalScoreLabel;
	[SerializeField]
	private UILabel strokeCountLabel;
	[SerializeField]
	private GameObject shotCurrentIcon;

	public void SetPlayerInfo(GolfPlayer player, int totalScore)
	{
		nameLabel.text = player.CharacterInfo.Name;
		totalScoreLabel.text = totalScore > 0 ? "+" + totalScore : totalScore.ToString();
		UpdateStrokeCount(0);
	}

	public void UpdateStrokeCount(int strokeCount)
	{
		strokeCountLabel.text = strokeCount.ToString();
	}

	public void ShowShotCurrentIcon(bool isShow)
	{
		shotCurrentIcon.SetActive(isShow);
	}
}
