// Stand-in for the NGUI UI kit's layout components (not the real kit; nothing is drawn): UIGrid and UITable
// place their active children in rows and columns (in sibling order, or by name when sorted) at start, on
// Reposition() and on the Update after repositionNow is set; UIRoot gives the UI's pixel scale; UIAnchor
// keeps its offset.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Children of a layout, in the order the layout places them.</summary>
static class LayoutOrder
{
	internal static List<Transform> ActiveChildren(Transform parent, bool sorted)
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			if (child != null && child.gameObject.activeSelf) list.Add(child);
		}
		if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		return list;
	}
}

/// <summary>Fixed-size cells: the first child at the origin, the next ones cellWidth to the right (or
/// cellHeight down for a vertical grid), wrapping after maxPerLine cells when maxPerLine is above zero.</summary>
public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool sorted = false;
	public bool repositionNow = false;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	public void Reposition()
	{
		List<Transform> children = LayoutOrder.ActiveChildren(transform, sorted);
		for (int i = 0; i < children.Count; i++)
		{
			int along = maxPerLine > 0 ? i % maxPerLine : i;
			int across = maxPerLine > 0 ? i / maxPerLine : 0;
			Transform t = children[i];
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * along, -cellHeight * across, z)
				: new Vector3(cellWidth * across, -cellHeight * along, z);
		}
	}
}

/// <summary>Cells sized by their content (the widget bounds of each child): children fill a row of
/// `columns` cells (all in one row when columns is 0), rows going down (or up), with padding around each
/// cell. Each child's top-left corner is placed at its cell's top-left corner.</summary>
public class UITable : MonoBehaviour
{
	public enum Direction { Down, Up }

	public int columns = 0;
	public Direction direction = Direction.Down;
	public Vector2 padding = Vector2.zero;
	public bool sorted = false;
	public bool repositionNow = false;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	/// <summary>The children the table places, in their order.</summary>
	public List<Transform> GetChildList()
	{
		return LayoutOrder.ActiveChildren(transform, sorted);
	}

	public void Reposition()
	{
		List<Transform> children = GetChildList();
		int count = children.Count;
		int perRow = columns > 0 ? columns : Mathf.Max(1, count);
		int rows = (count + perRow - 1) / perRow;
		Bounds[] bounds = new Bounds[count];
		float[] widths = new float[perRow];
		float[] heights = new float[rows];
		for (int i = 0; i < count; i++)
		{
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(children[i]);
			Vector3 scale = children[i].localScale;
			b.SetMinMax(Vector3.Scale(b.min, scale), Vector3.Scale(b.max, scale));
			bounds[i] = b;
			widths[i % perRow] = Mathf.Max(widths[i % perRow], b.size.x);
			heights[i / perRow] = Mathf.Max(heights[i / perRow], b.size.y);
		}

		float y = 0f;
		for (int row = 0; row < rows; row++)
		{
			float x = 0f;
			for (int col = 0; col < perRow; col++)
			{
				int i = row * perRow + col;
				if (i >= count) break;
				Bounds b = bounds[i];
				Transform t = children[i];
				float px = x + padding.x - b.min.x;
				float py = direction == Direction.Down ? -(y + padding.y) - b.max.y : y + padding.y - b.min.y;
				t.localPosition = new Vector3(px, py, t.localPosition.z);
				x += widths[col] + padding.x * 2f;
			}
			y += heights[row] + padding.y * 2f;
		}
	}
}

/// <summary>The top of a UI: virtual pixels are manualHeight high whatever the screen's height. The root's
/// transform is not scaled here, so UI units are virtual pixels in world space too.</summary>
public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;

	/// <summary>Virtual pixels per screen pixel.</summary>
	public float pixelSizeAdjustment
	{
		get { return Screen.height > 0 ? (float)manualHeight / Screen.height : 1f; }
	}

	/// <summary>The pixel size adjustment of the UIRoot above the object, 1 when there is none.</summary>
	public static float GetPixelSizeAdjustment(GameObject go)
	{
		UIRoot root = NGUITools.FindInParents<UIRoot>(go);
		return root != null ? root.pixelSizeAdjustment : 1f;
	}
}

/// <summary>NGUI pins the object to a side of the screen, offset by relativeOffset (in screen fractions);
/// the offset is kept but the object is not moved here.</summary>
public class UIAnchor : MonoBehaviour
{
	public Vector2 relativeOffset = Vector2.zero;
}
