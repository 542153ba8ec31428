using System;
using UnityEngine;

/// <summary>
/// The result of a nightmare stage hole: the hole's strokes, the stage's strokes so far against its
/// limit, and whether the stage failed (the limit reached) or is finished (its last hole), with the
/// best record then. A tap on the screen (OnClickScreen) ends it and runs the callback.
/// </summary>
public class NightmareResultUI : MonoBehaviour
{
	[SerializeField]
	private UILabel holeStrokeLabel;

	[SerializeField]
	private UILabel totalStrokeLabel;

	[SerializeField]
	private UILabel strokeLimitLabel;

	[SerializeField]
	private GameObject failedObject;

	[SerializeField]
	private GameObject finishedObject;

	[SerializeField]
	private UILabel bestStrokeLabel;

	private Action onFinished;

	public void Show(NightmareStageResultData resultData, Action onFinished)
	{
		this.onFinished = onFinished;
		HoleRecord lastHole = null;
		foreach (HoleRecord record in resultData.holeRecords)
		{
			if (record.IsFinished())
			{
				lastHole = record;
			}
		}
		holeStrokeLabel.text = lastHole == null ? string.Empty : lastHole.StrokeCount.ToString();
		totalStrokeLabel.text = resultData.TotalStrokeCount.ToString();
		strokeLimitLabel.text = NightmareStageTable.GetStageData(resultData.stageCode).stroke_limit.ToString();
		failedObject.SetActive(resultData.isStageFailed);
		finishedObject.SetActive(resultData.isStageFinished && !resultData.isStageFailed);
		bestStrokeLabel.text = resultData.bestStrokeCount.HasValue ? resultData.bestStrokeCount.Value.ToString() : "－";
		gameObject.SetActive(true);
	}

	private void OnClickScreen()
	{
		if (onFinished == null)
		{
			return;
		}
		Action finished = onFinished;
		onFinished = null;
		finished();
	}
}
