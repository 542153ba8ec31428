using UnityEngine;

/// <summary>
/// One loaded asset bundle: its main asset and the named assets in it, or the error that stopped the load.
/// </summary>
public class LoadObject
{
	readonly Object mainAsset;

	public LoadObject(string assetPath, Object mainAsset, string errorMsg)
	{
		AssetPath = assetPath;
		this.mainAsset = mainAsset;
		ErrorMsg = errorMsg;
	}

	public string AssetPath { get; private set; }

	/// <summary>Null when the load succeeded.</summary>
	public string ErrorMsg { get; private set; }

	public Object GetMainAsset()
	{
		return mainAsset;
	}

	/// <summary>The asset of that name in the bundle (from the resources under the bundle's path).</summary>
	public T GetAsset<T>(string name) where T : Object
	{
		return Resources.Load<T>(AssetPath + "/" + name);
	}
}
