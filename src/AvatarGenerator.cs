using System.Collections.Generic;
using UnityEngine;
using Eagle;

/// <summary>
/// Dresses a base model in its parts: each part's model is put on the base model (named by its attach
/// point), in place of the part worn there before.
/// </summary>
public static class AvatarGenerator
{
	private static readonly string partsNodePrefix = "Parts_";

	public static void Generate(GameObject baseModel, List<AvatarParts> partsList)
	{
		foreach (AvatarParts parts in partsList)
		{
			string nodeName = partsNodePrefix + parts.Info.AttachPoint.ToString();
			Transform old = baseModel.transform.FindChild(nodeName);
			if (old != null)
			{
				old.parent = null;
				Object.Destroy(old.gameObject);
			}
			GameObject partsObject = Object.Instantiate(parts.Prefab) as GameObject;
			partsObject.name = nodeName;
			partsObject.transform.SetParentInitialize(baseModel.transform);
		}
	}
}
