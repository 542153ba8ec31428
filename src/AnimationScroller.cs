/*
 * Scrubs an animation with a scroll bar. Each change of the bar samples the target's clip at the
 * bar value as normalized time, and setting a new target resets both the pose and the bar to the
 * start.
 */
using UnityEngine;

public class AnimationScroller : MonoBehaviour {
	private UIScrollBar animationScroller;
	private Animation targetAnimation;
	
	private void Awake ()
	{
		this.animationScroller = this.transform.FindChild ("Panel/Scroll Bar").GetComponent<UIScrollBar> ();
		EventDelegate.Add (this.animationScroller.onChange, this.OnChange);
	}
	
	private void SetTargetAnimation (Animation animation)
	{
		this.targetAnimation = animation;
		this.SampleAnimation (0);
		this.animationScroller.value = 0;
	}
	
	private void OnChange ()
	{
		if (!this.targetAnimation) {
			return;
		}
		this.SampleAnimation (UIProgressBar.current.value);
	}
	
	/// <summary>
	/// Play then Sample writes the pose for this time, and Stop halts playback so the object holds
	/// that pose (0 is the clip's start, 1 its end).
	/// </summary>
	private void SampleAnimation (float normalizedTime)
	{
		var state = this.targetAnimation [this.targetAnimation.clip.name];
		state.normalizedTime = normalizedTime;
		this.targetAnimation.Play ();
		this.targetAnimation.Sample ();
		this.targetAnimation.Stop ();
	}
}
