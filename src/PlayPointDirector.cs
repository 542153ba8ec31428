using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the play points of the last shot one label after another on the PP board, then tells the HUD
/// (FinishedPlayPointPerform). Each label's animation ends with PlayPointLabel.AnimationFinished, which
/// comes back here; the labels' time stands for their animation.
/// </summary>
public class PlayPointDirector : MonoBehaviour
{
	private static PlayPointDirector director;

	[SerializeField]
	private GameObject playPointLabelPrefab;
	[SerializeField]
	private float labelTime = 1f;

	private readonly Queue<PlayPoint> queue = new Queue<PlayPoint>();
	private PlayPointLabel currentLabel;

	/// <summary>The director of the PP board; one is made when the HUD has none.</summary>
	public static PlayPointDirector instance
	{
		get
		{
			if (director == null)
			{
				director = new GameObject("PlayPointDirector").AddComponent<PlayPointDirector>();
			}
			return director;
		}
	}

	private void Awake()
	{
		director = this;
	}

	/// <summary>Shows the last shot's play points; with none the HUD is told at once.</summary>
	public void Play()
	{
		queue.Clear();
		if (GolfEngine.Scorerer != null)
		{
			foreach (PlayPoint point in GolfEngine.Scorerer.GetLatestShotRecord().PlayPointList)
			{
				queue.Enqueue(point);
			}
		}
		ShowNext();
	}

	/// <summary>A label's animation ended: the next label, or the end.</summary>
	public void AnimationFinished()
	{
		if (currentLabel != null)
		{
			Destroy(currentLabel.gameObject);
			currentLabel = null;
		}
		ShowNext();
	}

	private void ShowNext()
	{
		// A director made without a board has no labels to show.
		if (queue.Count == 0 || playPointLabelPrefab == null)
		{
			GolfCourseHUD hud = FindObjectOfType<GolfCourseHUD>();
			if (hud != null)
			{
				hud.SendMessage("FinishedPlayPointPerform");
			}
			return;
		}
		PlayPoint point = queue.Dequeue();
		currentLabel = NGUITools.AddChild(gameObject, playPointLabelPrefab).GetComponent<PlayPointLabel>();
		currentLabel.SetPlayPoint(point);
		StartCoroutine(EndLabel(currentLabel));
	}

	private IEnumerator EndLabel(PlayPointLabel label)
	{
		yield return new WaitForSeconds(labelTime);
		label.AnimationFinished();
	}
}
