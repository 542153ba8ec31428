/*
 * Serializable records pairing an asset name with an integer CRC, and a ScriptableObject storing
 * an array of them as one asset.
 */
using UnityEngine;

//アセットバージョン情報
[System.Serializable]
public class AssetVersion {
	public string name;
	public int crc;
}

//==================================================================================================
//! バインドデータ
//==================================================================================================
[System.Serializable]
public class AssetVersions : ScriptableObject {
	public AssetVersion[]		versions;
}
