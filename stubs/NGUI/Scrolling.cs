// Stand-in for the NGUI UI kit's clipped panels and scrolling (not the real kit; nothing is drawn): UIPanel
// keeps its clip region, UIScrollView moves its content when dragged through UIDragScrollView and keeps it
// within bounds, UICenterOnChild centres the nearest child, and SpringPanel moves a panel to a target over a
// few frames and calls onFinished.
//
// The model: a scroll view's object carries the panel and is the parent of the content. Scrolling moves
// that object by d and the panel's clipOffset by -d, so the clip window stays where it is on screen while
// the content slides under it. In the panel's own space the visible window is centred at
// baseClipRegion.xy + clipOffset and is baseClipRegion.zw in size.
using UnityEngine;

/// <summary>Draw-call settings NGUI names on panels.</summary>
public class UIDrawCall : MonoBehaviour
{
	public enum Clipping { None = 0, SoftClip = 3 }
}

public class UIPanel : MonoBehaviour
{
	[SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	[SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
	[SerializeField] Vector2 mClipOffset = Vector2.zero;

	public UIDrawCall.Clipping clipping
	{
		get { return mClipping; }
		set { mClipping = value; }
	}

	/// <summary>The clip window before the offset: centre x, y and size z (width), w (height).</summary>
	public Vector4 baseClipRegion
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set { mClipOffset = value; }
	}

	[SerializeField] int mDepth = 0;
	[SerializeField] string mSortingLayerName = string.Empty;

	/// <summary>Draw order among panels: a higher depth is drawn over a lower one.</summary>
	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	/// <summary>The sorting layer the panel's draw calls go to.</summary>
	public string sortingLayerName
	{
		get { return mSortingLayerName; }
		set { mSortingLayerName = value; }
	}

	/// <summary>Centre of the visible window in the panel's space.</summary>
	internal Vector3 WindowCenter
	{
		get { return new Vector3(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, 0f); }
	}
}

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted }

	public Movement movement = Movement.Horizontal;
	/// <summary>After a drag, bring the content back inside the window.</summary>
	public bool restrictWithinPanel = true;
	public float momentumAmount = 35f;
	public float dampenStrength = 9f;

	UICenterOnChild mCenterOnChild;

	/// <summary>Centres a child after each drag instead of restricting within bounds (set by UICenterOnChild).</summary>
	public UICenterOnChild centerOnChild
	{
		get { return mCenterOnChild; }
		set { mCenterOnChild = value; }
	}

	public UIPanel panel
	{
		get { return GetComponent<UIPanel>(); }
	}

	bool canMoveHorizontally
	{
		get { return movement != Movement.Vertical; }
	}

	bool canMoveVertically
	{
		get { return movement != Movement.Horizontal; }
	}

	/// <summary>Called by UIDragScrollView: a press stops any spring, a release ends the drag.</summary>
	public void Press(bool pressed)
	{
		if (pressed)
		{
			DisableSpring();
			return;
		}
		if (mCenterOnChild != null) mCenterOnChild.Recenter();
		else if (restrictWithinPanel) RestrictWithinBounds(false);
	}

	/// <summary>Called by UIDragScrollView: moves the content by a drag of delta screen pixels.</summary>
	public void Drag(Vector2 delta)
	{
		DisableSpring();
		float scale = UIRoot.GetPixelSizeAdjustment(gameObject);
		MoveRelative(Constrain(new Vector3(delta.x * scale, delta.y * scale, 0f)));
	}

	/// <summary>Shows the top-left of the content.</summary>
	public void ResetPosition()
	{
		SetDragAmount(0f, 0f, false);
	}

	/// <summary>Shows the part of the content at x (0 left .. 1 right) and y (0 top .. 1 bottom).</summary>
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		DisableSpring();
		Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform);
		if (b.size.x == 0f && b.size.y == 0f) return;
		UIPanel p = panel;
		Vector3 center = p != null ? p.WindowCenter : Vector3.zero;
		Vector2 half = WindowHalfSize(p);
		float cx = Mathf.Lerp(b.min.x + half.x, b.max.x - half.x, x);
		float cy = Mathf.Lerp(b.max.y - half.y, b.min.y + half.y, y);
		MoveRelative(-Constrain(new Vector3(cx - center.x, cy - center.y, 0f)));
	}

	/// <summary>Brings the content back so that the window lies within it (content smaller than the window
	/// is aligned to its top-left); at once, or by a SpringPanel. False when nothing had to move.</summary>
	public bool RestrictWithinBounds(bool instant)
	{
		Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform);
		if (b.size.x == 0f && b.size.y == 0f) return false;
		UIPanel p = panel;
		Vector3 center = p != null ? p.WindowCenter : Vector3.zero;
		Vector2 half = WindowHalfSize(p);
		Vector3 shift = new Vector3(
			Within(center.x - half.x, center.x + half.x, b.min.x, b.max.x, true),
			Within(center.y - half.y, center.y + half.y, b.min.y, b.max.y, false), 0f);
		shift = Constrain(shift);
		if (shift.sqrMagnitude < 0.0001f) return false;
		if (instant) MoveRelative(-shift);
		else SpringPanel.Begin(gameObject, transform.localPosition - shift, 13f);
		return true;
	}

	/// <summary>NGUI drops its cached content bounds here; bounds are measured on every use.</summary>
	public void InvalidateBounds()
	{
	}

	/// <summary>NGUI updates its scroll bars here; this stand-in keeps none.</summary>
	public void UpdateScrollbars(bool recalculateBounds)
	{
	}

	/// <summary>How far the window [lo, hi] has to move to lie within [min, max]: a window larger than the
	/// content goes to the content's left (or top) edge.</summary>
	static float Within(float lo, float hi, float min, float max, bool leftEdge)
	{
		if (hi - lo >= max - min) return leftEdge ? min - lo : max - hi;
		if (lo < min) return min - lo;
		if (hi > max) return max - hi;
		return 0f;
	}

	static Vector2 WindowHalfSize(UIPanel p)
	{
		return p != null ? new Vector2(p.baseClipRegion.z * 0.5f, p.baseClipRegion.w * 0.5f) : Vector2.zero;
	}

	Vector3 Constrain(Vector3 offset)
	{
		if (!canMoveHorizontally) offset.x = 0f;
		if (!canMoveVertically) offset.y = 0f;
		offset.z = 0f;
		return offset;
	}

	/// <summary>Moves the content by offset while the clip window stays put.</summary>
	internal void MoveRelative(Vector3 offset)
	{
		transform.localPosition += offset;
		UIPanel p = panel;
		if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - offset.x, p.clipOffset.y - offset.y);
	}

	void DisableSpring()
	{
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
	}
}

/// <summary>Passes presses and drags on its object (a scroll view's item) to the scroll view above it.</summary>
public class UIDragScrollView : MonoBehaviour
{
	UIScrollView mScrollView;

	/// <summary>The scroll view above this object.</summary>
	public UIScrollView scrollView
	{
		get
		{
			if (mScrollView == null) mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
			return mScrollView;
		}
	}

	void OnPress(bool pressed)
	{
		UIScrollView sv = scrollView;
		if (sv != null && enabled && NGUITools.GetActive(sv)) sv.Press(pressed);
	}

	void OnDrag(Vector2 delta)
	{
		UIScrollView sv = scrollView;
		if (sv != null && enabled && NGUITools.GetActive(sv)) sv.Drag(delta);
	}
}

/// <summary>Sits on the content (the scroll view's child whose children are the items) and springs the
/// scroll view so that the item nearest the window's centre is centred: at start and after every drag.</summary>
public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8f;
	/// <summary>Called when the spring has arrived.</summary>
	public SpringPanel.OnFinished onFinished;

	GameObject mCenteredObject;

	/// <summary>The item last centred.</summary>
	public GameObject centeredObject
	{
		get { return mCenteredObject; }
	}

	void Start()
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (sv != null) sv.centerOnChild = this;
		Recenter();
	}

	/// <summary>Centres the active child nearest the window's centre.</summary>
	public void Recenter()
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (sv == null) return;
		Vector3 windowCenter = WorldWindowCenter(sv);
		Transform nearest = null;
		float best = float.MaxValue;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (!child.gameObject.activeInHierarchy) continue;
			float d = (child.position - windowCenter).sqrMagnitude;
			if (d < best)
			{
				best = d;
				nearest = child;
			}
		}
		if (nearest != null) CenterOn(sv, nearest, windowCenter);
	}

	/// <summary>Centres the given item.</summary>
	public void CenterOn(Transform target)
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (sv == null || target == null) return;
		CenterOn(sv, target, WorldWindowCenter(sv));
	}

	static Vector3 WorldWindowCenter(UIScrollView sv)
	{
		UIPanel p = sv.panel;
		return sv.transform.TransformPoint(p != null ? p.WindowCenter : Vector3.zero);
	}

	void CenterOn(UIScrollView sv, Transform target, Vector3 windowCenter)
	{
		Transform panelTrans = sv.transform;
		Vector3 offset = panelTrans.InverseTransformPoint(target.position) - panelTrans.InverseTransformPoint(windowCenter);
		if (sv.movement == UIScrollView.Movement.Horizontal) offset.y = 0f;
		if (sv.movement == UIScrollView.Movement.Vertical) offset.x = 0f;
		offset.z = 0f;
		mCenteredObject = target.gameObject;
		SpringPanel.Begin(sv.gameObject, panelTrans.localPosition - offset, springStrength).onFinished = onFinished;
	}
}

/// <summary>Moves its object's local position towards target each frame (NGUIMath.SpringLerp, real time),
/// shifting the panel's clip offset the opposite way, then disables itself and calls onFinished.</summary>
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	/// <summary>The spring whose onFinished is being called.</summary>
	public static SpringPanel current;

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	void Update()
	{
		AdvanceTowardsPosition();
	}

	protected virtual void AdvanceTowardsPosition()
	{
		Transform t = transform;
		Vector3 before = t.localPosition;
		Vector3 after = NGUIMath.SpringLerp(before, target, strength, RealTime.deltaTime);
		bool finished = false;
		if ((after - target).sqrMagnitude < 0.01f)
		{
			after = target;
			enabled = false;
			finished = true;
		}
		t.localPosition = after;
		Vector3 moved = after - before;
		UIPanel p = GetComponent<UIPanel>();
		if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - moved.x, p.clipOffset.y - moved.y);
		if (finished && onFinished != null)
		{
			current = this;
			try
			{
				onFinished();
			}
			finally
			{
				current = null;
			}
		}
	}

	/// <summary>The object's spring (added if missing), heading for pos with the given strength and no
	/// onFinished yet.</summary>
	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}
