using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The UI's sorting layers and the base depth of each: a panel's depth is its layer's base plus its
/// place within the layer. The "...OnShop" layers lie above the scene's own, for the UI of a
/// full-screen over-cover scene (a shop) opened over it.
/// </summary>
public static class DepthDictionary
{
	private static readonly Dictionary<string, int> layerDepths = new Dictionary<string, int>
	{
		{ "Menu", 100 },
		{ "Header", 200 },
		{ "SubMenuOnShop", 1100 },
		{ "HeaderOnShop", 1200 },
	};

	/// <summary>
	/// Moves every panel under ui (inactive ones too) that is on the sorting layer from to the layer
	/// to, keeping its place within the layer.
	/// </summary>
	public static void ChangeSortingLayerAndDepth(GameObject ui, string from, string to)
	{
		foreach (UIPanel panel in ui.GetComponentsInChildren<UIPanel>(true))
		{
			if (panel.sortingLayerName != from)
			{
				continue;
			}
			panel.sortingLayerName = to;
			panel.depth += layerDepths[to] - layerDepths[from];
		}
	}
}
