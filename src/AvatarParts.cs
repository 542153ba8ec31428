using UnityEngine;
using IxreLix.Network;

/// <summary>
/// One loaded equipment part of an avatar: which part it is and its model.
/// </summary>
public class AvatarParts
{
	public AvatarParts(EquipmentPartsInfo info, GameObject prefab)
	{
		Info = info;
		Prefab = prefab;
	}

	public EquipmentPartsInfo Info { get; private set; }

	public GameObject Prefab { get; private set; }
}
