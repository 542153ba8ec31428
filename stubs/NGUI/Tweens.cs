// Stand-in for the NGUI UI kit's tweens (not the real kit; nothing is drawn): UITweener moves a value from
// `from` to `to` over `duration` seconds (after `delay`) in Update, once, looping or ping-ponging; a finished
// Once tween samples its end, disables itself and runs onFinished. TweenPosition, TweenScale, TweenAlpha and
// TweenHeight apply the value to the transform or widget; UIPlayTween plays the tweens of an object.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	/// <summary>The tween whose onFinished list is running.</summary>
	public static UITweener current;

	public Style style = Style.Once;
	/// <summary>Shapes the 0..1 progress; none means linear. Not kept by Instantiate (it is not serialized here).</summary>
	public AnimationCurve animationCurve;
	/// <summary>Counts real time (RealTime) instead of scaled game time.</summary>
	public bool ignoreTimeScale = true;
	public float delay = 0f;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted;
	float mStartTime;
	float mFactor;
	// +1 plays towards `to`, -1 towards `from`.
	float mDirection = 1f;

	/// <summary>Progress between from (0) and to (1).</summary>
	public float tweenFactor
	{
		get { return mFactor; }
		set { mFactor = Mathf.Clamp01(value); }
	}

	float Speed
	{
		get { return duration > 0f ? 1f / duration : 1000f; }
	}

	protected virtual void Start()
	{
		Update();
	}

	void Update()
	{
		float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
		float time = ignoreTimeScale ? RealTime.time : Time.time;
		if (!mStarted)
		{
			mStarted = true;
			mStartTime = time + delay;
		}
		if (time < mStartTime) return;

		mFactor += mDirection * Speed * delta;
		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= (float)System.Math.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f)
			{
				mFactor = 1f - (mFactor - (float)System.Math.Floor(mFactor));
				mDirection = -mDirection;
			}
			else if (mFactor < 0f)
			{
				mFactor = -mFactor;
				mFactor -= (float)System.Math.Floor(mFactor);
				mDirection = -mDirection;
			}
		}

		if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			UITweener before = current;
			current = this;
			try
			{
				EventDelegate.Execute(onFinished);
			}
			finally
			{
				current = before;
			}
		}
		else
		{
			Sample(mFactor, false);
		}
	}

	/// <summary>Applies the value at the given progress.</summary>
	public void Sample(float factor, bool isFinished)
	{
		float f = Mathf.Clamp01(factor);
		if (animationCurve != null) f = animationCurve.Evaluate(f);
		OnUpdate(f, isFinished);
	}

	/// <summary>Plays towards `to` (forward) or back towards `from`, from the current progress.</summary>
	public void Play(bool forward)
	{
		mDirection = forward ? 1f : -1f;
		enabled = true;
		Update();
	}

	public void PlayForward()
	{
		Play(true);
	}

	public void PlayReverse()
	{
		Play(false);
	}

	/// <summary>Back to the start of the current direction; the delay counts again.</summary>
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mDirection < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	/// <summary>NGUI's older name for ResetToBeginning.</summary>
	public void Reset()
	{
		ResetToBeginning();
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	/// <summary>The object's tween of this type (added if missing), set to play forward once over duration.</summary>
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.mFactor = 0f;
		comp.mDirection = 1f;
		comp.duration = duration;
		comp.style = Style.Once;
		comp.animationCurve = null;
		comp.onFinished.Clear();
		comp.enabled = true;
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	/// <summary>The local position.</summary>
	public Vector3 value
	{
		get { return transform.localPosition; }
		set { transform.localPosition = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = from + (to - from) * factor;
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = UITweener.Begin<TweenPosition>(go, duration);
		comp.from = comp.value;
		comp.to = pos;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localScale = from + (to - from) * factor;
	}
}

/// <summary>Fades the widget on its object.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.alpha = from + (to - from) * factor;
	}
}

/// <summary>Grows or shrinks the widget on its object.</summary>
public class TweenHeight : UITweener
{
	public int from = 100;
	public int to = 100;

	/// <summary>The widget's height.</summary>
	public int value
	{
		get
		{
			UIWidget widget = GetComponent<UIWidget>();
			return widget != null ? widget.height : 0;
		}
		set
		{
			UIWidget widget = GetComponent<UIWidget>();
			if (widget != null) widget.height = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = Mathf.RoundToInt(from + (to - from) * factor);
	}
}

/// <summary>Plays the tweens on the tween target (this object when none is set; with includeChildren, also
/// the active tweens below it) when its object is clicked or Play is called, and runs onFinished once all of
/// them have finished. With no tween to play, onFinished runs at once (the placeholder art here carries no
/// tweens, where NGUI would wait forever).</summary>
public class UIPlayTween : MonoBehaviour
{
	// Kept as a plain Object so that the engine's scene fill leaves an unset target empty (this object).
	[SerializeField] UnityEngine.Object mTweenTarget;

	public bool includeChildren = false;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	int mActive;

	public GameObject tweenTarget
	{
		get { return mTweenTarget as GameObject; }
		set { mTweenTarget = value; }
	}

	void OnClick()
	{
		if (enabled) Play(true);
	}

	public void Play(bool forward)
	{
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>() : go.GetComponents<UITweener>();
		mActive = tweens.Length;
		if (mActive == 0)
		{
			EventDelegate.Execute(onFinished);
			return;
		}
		foreach (UITweener tween in tweens)
		{
			EventDelegate.Remove(tween.onFinished, OnTweenFinished);
			EventDelegate.Add(tween.onFinished, OnTweenFinished, true);
		}
		foreach (UITweener tween in tweens) tween.Play(forward);
	}

	void OnTweenFinished()
	{
		if (mActive <= 0) return;
		mActive--;
		if (mActive == 0) EventDelegate.Execute(onFinished);
	}
}
