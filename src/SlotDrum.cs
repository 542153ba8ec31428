/*
 * Builds a vertical reel of labels and tweens it so that the drawn label ends in view. CreateReel
 * repeats the lottery list until it is long enough, drops items from the front until the drawn
 * label sits at index targetIndex + 1, and lays items out drumItemHeight apart, starting one
 * height below the root. RollDrum resets the root to y 0 and tweens it down by targetIndex heights
 * with the configured curve, duration and delay.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

public class SlotDrum : MonoBehaviour
{
	[SerializeField] GameObject reelItemsRoot;
	[SerializeField] GameObject slotDrumItemPrefab;
	[SerializeField] AnimationCurve animationCurve;
	[SerializeField] float duration;
	[SerializeField] float delay;
	[Tooltip("初期位置からいくつ上のアイテムに当たりを置くか")]
	[SerializeField] int targetIndex;
	[SerializeField] float drumItemHeight;

	public void CreateReel(List<string> lotteryList, int target)
	{
		var reelLabelList = ReelLabelList(lotteryList, target, targetIndex);

		ClearReel();
		CreateReelFromList(reelLabelList, drumItemHeight);
	}

	public void RollDrum()
	{
		// AnimationCurveを変えてもすぐ加速してしまうので
		// 先に上にずらしてから目的位置まで下がるようにする
		var resetPos = reelItemsRoot.transform.localPosition;
		resetPos.y = 0f;
		reelItemsRoot.transform.localPosition = resetPos;

		var endPos = resetPos;
		endPos.y = -targetIndex * drumItemHeight;
		var tween = TweenPosition.Begin(reelItemsRoot, duration, endPos);
		tween.animationCurve = animationCurve;
		tween.delay = delay;
	}

	List<string> ReelLabelList(List<string> lotteryList, int target, int targetIndex)
	{
		var reelLabels = lotteryList.ToList();
		// リールに当たり番号の前後から周回するように要素を足す
		while (reelLabels.Count <= (targetIndex + 1) + lotteryList.Count)
		{
			reelLabels.AddRange(lotteryList);
		}
		// For list [A,B,C], target B and targetIndex 2: the list grows to nine items, then two are
		// dropped to give B,C,A,B,... Index 3 sits at 2 heights, which the tween's 2-height drop
		// brings to 0.
		while (reelLabels[targetIndex + 1] != lotteryList[target])
		{
			reelLabels.RemoveAt(0);
		}
		return reelLabels;
	}

	void CreateReelFromList(List<string> reelLabelList, float offset)
	{
		var pos = new Vector3(0f, -offset, 0f);
		foreach (var label in reelLabelList)
		{
			var item = NGUITools.AddChild(reelItemsRoot, slotDrumItemPrefab);
			item.GetComponent<SlotDrumItem>().Setup(label, pos);
			pos.y += offset;
		}
	}

	void ClearReel()
	{
		foreach (Transform child in reelItemsRoot.transform)
		{
			Destroy(child.gameObject);
		}
	}
}
