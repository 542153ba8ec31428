// Stand-in for the NGUI UI kit's helpers (not the real kit; nothing is drawn): NGUITools (child creation,
// destruction, look-ups), NGUIMath (spring interpolation, widget bounds) and RealTime (time that ignores
// the time scale).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class NGUITools
{
	/// <summary>Instantiates the prefab under the parent, at the parent's origin, unrotated and unscaled, on
	/// the parent's layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.SetParent(parent.transform, false);
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>Destroys at the end of the frame; a game object leaves its parent at once, so layouts no
	/// longer count it.</summary>
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.SetParent(null, true);
		Object.Destroy(obj);
	}

	public static void DestroyChildren(Transform t)
	{
		List<Transform> children = new List<Transform>();
		for (int i = 0; i < t.childCount; i++) children.Add(t.GetChild(i));
		foreach (Transform child in children) Destroy(child.gameObject);
	}

	/// <summary>The component on the object or the nearest of its parents that has one (active or not).</summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	/// <summary>The enabled camera that draws the layer: first one whose own object is on that layer, else
	/// one whose culling mask includes it; UI cameras (with a UICamera) first.</summary>
	public static Camera FindCameraForLayer(int layer)
	{
		int mask = 1 << layer;
		Camera[] cameras = Camera.allCameras.OrderBy(c => c.GetComponent<UICamera>() == null).ToArray();
		foreach (Camera cam in cameras)
		{
			if (cam.gameObject.layer == layer) return cam;
		}
		foreach (Camera cam in cameras)
		{
			if ((cam.cullingMask & mask) != 0) return cam;
		}
		return null;
	}

	/// <summary>Whether the object is active in the hierarchy (NGUI's extension form: go.GetActive()).</summary>
	public static bool GetActive(this GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}

	/// <summary>Whether the behaviour is enabled and its object active.</summary>
	public static bool GetActive(Behaviour mb)
	{
		return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
	}
}

public static class NGUIMath
{
	/// <summary>Moves from towards to as a spring of the given strength would in deltaTime seconds: each
	/// millisecond closes 0.1% x strength of the remaining gap.</summary>
	public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
	{
		if (deltaTime > 1f) deltaTime = 1f;
		int ms = Mathf.RoundToInt(deltaTime * 1000f);
		float step = Mathf.Clamp01(0.001f * strength);
		float factor = 1f - (float)System.Math.Pow(1f - step, ms);
		return from + (to - from) * factor;
	}

	/// <summary>The box around the active widgets at and below t, in t's space (widgets are centred on their
	/// object, width x height); empty at the origin when there are none.</summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform t)
	{
		UIWidget[] widgets = t.GetComponentsInChildren<UIWidget>();
		if (widgets.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
		bool first = true;
		Vector3 min = Vector3.zero;
		Vector3 max = Vector3.zero;
		foreach (UIWidget w in widgets)
		{
			if (!w.enabled) continue;
			float hw = w.width * 0.5f;
			float hh = w.height * 0.5f;
			Vector3[] corners =
			{
				new Vector3(-hw, -hh, 0f), new Vector3(-hw, hh, 0f), new Vector3(hw, hh, 0f), new Vector3(hw, -hh, 0f)
			};
			foreach (Vector3 corner in corners)
			{
				Vector3 p = t.InverseTransformPoint(w.transform.TransformPoint(corner));
				if (first)
				{
					min = max = p;
					first = false;
					continue;
				}
				min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
				max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
			}
		}
		if (first) return new Bounds(Vector3.zero, Vector3.zero);
		Bounds b = new Bounds();
		b.SetMinMax(min, max);
		return b;
	}
}

/// <summary>Time that ignores Time.timeScale.</summary>
public static class RealTime
{
	public static float time
	{
		get { return Time.unscaledTime; }
	}

	public static float deltaTime
	{
		get { return Time.unscaledDeltaTime; }
	}
}
