using UnityEngine;
using IxreLix.Network;
using Eagle;

/// <summary>
/// Single play's result of the hole: strokes and score, play points, new records, and the character's
/// level and experience after the hole against before it. A touch goes back to the hole select.
/// </summary>
public class SinglePlayResult : MonoBehaviour
{
	[SerializeField]
	private UILabel strokeLabel;
	[SerializeField]
	private UISprite scoreSprite;
	[SerializeField]
	private UILabel playPointsLabel;
	[SerializeField]
	private GameObject newStrokeRecordMark;
	[SerializeField]
	private GameObject newPlayPointsRecordMark;
	[SerializeField]
	private UILabel beforeStrokeRecordLabel;
	[SerializeField]
	private UILabel levelLabel;
	[SerializeField]
	private UILabel experienceLabel;

	private SinglePlayResultBeforeInformation beforeInformation;
	private bool isShown;
	private bool isLeaving;

	public HoleRecord HoleRecord { get; set; }

	/// <summary>The player's best strokes on the hole before this play; null when none.</summary>
	public int? BeforeStrokeCount { get; set; }

	public void SetBeforeCharacterInfo(int level, int experience, int maxStorage)
	{
		beforeInformation = new SinglePlayResultBeforeInformation(level, experience, maxStorage);
	}

	public void SetNewRecordJudgementInfo(bool isScoreNewRecord, bool isPPNewRecord)
	{
		newStrokeRecordMark.SetActive(isScoreNewRecord);
		newPlayPointsRecordMark.SetActive(isPPNewRecord);
	}

	/// <summary>Message from the HUD: the result is shown.</summary>
	private void ShowResult(GameObject hud)
	{
		isShown = true;
		strokeLabel.text = HoleRecord.StrokeCount.ToString();
		scoreSprite.spriteName = CharacterHoleInfo.GetScoreSpriteName(HoleRecord.StrokeCount, HoleRecord.GetPar()) ?? string.Empty;
		playPointsLabel.text = HoleRecord.GetPlayPoints() + "pp";
		beforeStrokeRecordLabel.text = BeforeStrokeCount.HasValue ? BeforeStrokeCount.Value.ToString() : "-";
		IxreLix.Network.CharacterInfo after = WebAPIManager.GetInstance().CharacterInfo;
		int beforeLevel = beforeInformation == null ? after.Level : beforeInformation.Level;
		int beforeExperience = beforeInformation == null ? after.Experience : beforeInformation.Experience;
		levelLabel.text = beforeLevel == after.Level ? after.Level.ToString() : beforeLevel + " > " + after.Level;
		experienceLabel.text = beforeExperience + " > " + after.Experience;
	}

	/// <summary>A touch on the screen once the result is shown: back to the hole select.</summary>
	public void OnTouchScreenToNext()
	{
		if (!isShown || isLeaving)
		{
			return;
		}
		isLeaving = true;
		SceneSelector.LoadHoleSelect();
	}
}
