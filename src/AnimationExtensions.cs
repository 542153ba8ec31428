using System;
using System.Collections;
using UnityEngine;

public static class AnimationExtensions
{
	/// <summary>
	/// Starts the default clip now; the returned coroutine waits until it has finished and then runs
	/// onFinished.
	/// </summary>
	public static IEnumerator Play(this Animation animation, Action onFinished)
	{
		animation.Play();
		return animation.WaitForPlaying(onFinished);
	}

	/// <summary>
	/// A coroutine that waits while the animation is playing and then runs onFinished.
	/// </summary>
	public static IEnumerator WaitForPlaying(this Animation animation, Action onFinished)
	{
		while (animation.isPlaying)
		{
			yield return null;
		}
		if (onFinished != null)
		{
			onFinished();
		}
	}
}
