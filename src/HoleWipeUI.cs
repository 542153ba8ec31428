using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The wipe that opens the hole: it plays for its time, then the callback runs.
/// </summary>
public class HoleWipeUI : MonoBehaviour
{
	[SerializeField]
	private float wipeTime = 0.5f;

	public void WipeOut(Action onFinished)
	{
		StartCoroutine(Wipe(onFinished));
	}

	private IEnumerator Wipe(Action onFinished)
	{
		yield return new WaitForSeconds(wipeTime);
		if (onFinished != null)
		{
			onFinished();
		}
	}
}
