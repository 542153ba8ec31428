// Stand-in for the NGUI UI kit's UICamera (not the real kit; nothing is drawn, nothing is ray-cast): the
// component marks a UI camera, and its static calls are how the host delivers touches. NGUI's UICamera
// finds the object under the finger and sends it OnPress(true), then OnDragStart/OnDrag(delta)/OnDragEnd
// while it moves, then OnPress(false) and, when the finger did not drag, OnClick(). Here the host names the
// object and the same messages are sent to it (SendMessage, no receiver required).
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class UICamera : MonoBehaviour
{
	/// <summary>Screen position of the last touch event.</summary>
	public static Vector2 lastEventPosition = Vector2.zero;

	/// <summary>Sends funcName (with obj, if any) to the components of an active object.</summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>Whether a touch can hit the object: it is active, and not a disabled UIButton (NGUI switches
	/// a disabled button's collider off).</summary>
	public static bool IsTouchable(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return false;
		UIButton button = go.GetComponent<UIButton>();
		return button == null || button.isEnabled;
	}

	/// <summary>A finger goes down on the object: OnPress(true). False when it cannot be touched.</summary>
	public static bool Press(GameObject go)
	{
		if (!IsTouchable(go)) return false;
		lastEventPosition = ScreenPosition(go);
		Notify(go, "OnPress", true);
		return true;
	}

	/// <summary>The finger comes up on the object without having dragged: OnPress(false), then OnClick().</summary>
	public static bool Release(GameObject go)
	{
		if (go == null) return false;
		lastEventPosition = ScreenPosition(go);
		Notify(go, "OnPress", false);
		if (IsTouchable(go)) Notify(go, "OnClick", null);
		return true;
	}

	/// <summary>A tap: Press, then Release (which clicks).</summary>
	public static bool Tap(GameObject go)
	{
		if (!Press(go)) return false;
		Release(go);
		return true;
	}

	/// <summary>A swipe that starts on the object and moves delta screen pixels: OnPress(true),
	/// OnDragStart(), OnDrag(delta), OnDragEnd(), OnPress(false); no click.</summary>
	public static bool Drag(GameObject go, Vector2 delta)
	{
		if (!Press(go)) return false;
		Vector2 start = lastEventPosition;
		Notify(go, "OnDragStart", null);
		lastEventPosition = start + delta;
		Notify(go, "OnDrag", delta);
		Notify(go, "OnDragEnd", null);
		Notify(go, "OnPress", false);
		return true;
	}

	/// <summary>Where the object is on the screen: from its place under the UIRoot (the root's origin is the
	/// screen's centre), else through a camera that sees its layer, else the screen's centre.</summary>
	static Vector2 ScreenPosition(GameObject go)
	{
		Vector2 center = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
		UIRoot root = NGUITools.FindInParents<UIRoot>(go);
		if (root != null)
		{
			Vector3 p = root.transform.InverseTransformPoint(go.transform.position);
			float adjustment = root.pixelSizeAdjustment;
			return new Vector2(center.x + p.x / adjustment, center.y + p.y / adjustment);
		}
		Camera cam = NGUITools.FindCameraForLayer(go.layer);
		if (cam != null)
		{
			Vector3 s = cam.WorldToScreenPoint(go.transform.position);
			return new Vector2(s.x, s.y);
		}
		return center;
	}
}
