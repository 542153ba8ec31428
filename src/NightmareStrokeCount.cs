using UnityEngine;

/// <summary>
/// The strokes left in the nightmare stage: its stroke limit less the strokes played in it so far.
/// </summary>
public class NightmareStrokeCount : MonoBehaviour
{
	[SerializeField]
	private UILabel label;

	private int strokeLimit;

	public void SetStageInfo(int stageCode)
	{
		strokeLimit = NightmareStageTable.GetStageData(stageCode).stroke_limit;
		SetStrokeCount(0);
	}

	public void SetStrokeCount(int totalStrokeCount)
	{
		label.text = Mathf.Max(strokeLimit - totalStrokeCount, 0).ToString();
	}
}
