/*
 * When the object wakes, restarts every tween on this object and its children from the beginning
 * and switches on each direct child, once.
 */
using UnityEngine;
using System.Collections.Generic;

public class LongPressEffect : MonoBehaviour
{
	private List<GameObject> children;
	private List<UITweener> tweeners;

	private void Awake()
	{
		// データ初期化
		this.tweeners = new List<UITweener>(GetComponentsInChildren<UITweener>());
		this.children = new List<GameObject>();
		foreach (Transform child in this.transform)
		{
			this.children.Add(child.gameObject);
		}

		this.Show();
	}

	private void Show()
	{
		this.tweeners.ForEach(t => {
			t.ResetToBeginning();
			t.Play(true);
		});

		this.children.ForEach(c => {
			c.SetActive(true);
		});
	}
}
