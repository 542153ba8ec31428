/*
 * Builds the trial stage objective list. Each Add method places one element prefab under the next
 * free anchor and sets it up, and does nothing once every anchor is in use. UpdateObjective pushes
 * the current hole record to all elements, and each element ignores updates for objectives it was
 * not set up for. Bunker, fairway and distance results go out only after a shot has finished; play
 * points and nice shots go out on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TrialStageObjectiveListUI : MonoBehaviour
{
	int currentIndex;

	[SerializeField] List<GameObject> anchors;

	[SerializeField] GameObject prefab;

	List<TrialStageObjectiveUI> elements = new List<TrialStageObjectiveUI>();

	public void UpdateObjective(HoleRecord holeRecord, bool isShotFinished)
	{
		var playPoint = holeRecord.GetPlayPoints();
		var isFairwayKeep = holeRecord.GetFairwayKeepRatio() == 100;
		var hasBunkerShot = holeRecord.HasBunkerShot();
		var maxYards = (int)PlayPoint.RoundAsStringF1(holeRecord.GetMaxShotYards());
		var allNiceShot = holeRecord.IsAllNiceShot();

		foreach (var e in elements)
		{
			if (isShotFinished)
			{
				e.UpdateNoBunker(hasBunkerShot);
				// Values become failure flags: a fairway ratio of 100 or all nice shots means not
				// failed, while any bunker shot is itself the failure.
				e.UpdateFairwayKeep(!isFairwayKeep);
				e.UpdateShotDistance(maxYards);
			}
			e.UpdatePlayPoint(playPoint);
			e.UpdateAllNiceShot(!allNiceShot);
		}
	}

	public void AddPlayPoint(int targetPlayPoint)
	{
		var element = CreateElement();
		if (element == null) { return; }
		element.SetupPlayPoint(targetPlayPoint);
	}

	public void AddTimeLimit(CountDownTimer timer, float timeLimit)
	{
		var element = CreateElement();
		if (element == null) { return; }
		element.SetupTimer(timer, timeLimit);
	}

	public void AddHoleRing(HoleRingRoot holeRingRoot)
	{
		var element = CreateElement();
		if (element == null) { return; }
		element.SetupHoleRing(holeRingRoot);
	}

	public void AddShotDistance(int targetYard)
	{
		var element = CreateElement();
		if (element == null) { return; }
		element.SetupShotDistance(targetYard);
	}

	public void AddNoBunker()
	{
		var element = CreateElement();
		if (element == null) { return; }
		element.SetupNoBunker();
	}

	public void AddFairwayKeep()
	{
		var element = CreateElement();
		if (element == null) { return; }
		element.SetupFairwayKeep();
	}

	public void AddAllNiceShot()
	{
		var element = CreateElement();
		if (element == null) { return; }
		element.SetupAllNiceShot();
	}

	TrialStageObjectiveUI CreateElement()
	{
		// currentIndex counts created elements and only grows, so with three anchors a fourth Add
		// returns null.
		if (anchors.Count <= currentIndex)
		{
			return null;
		}

		var element = NGUITools.AddChild(anchors[currentIndex], prefab)
									 .GetComponent<TrialStageObjectiveUI>();
		element.Root = this;
		elements.Add(element);
		currentIndex++;
		return element;
	}

	public void SetBattleMode()
	{
		// Only the anchors are hidden; the elements stay in the list and still receive updates.
		foreach (var a in anchors)
		{
			a.SetActive(false);
		}
	}
}
