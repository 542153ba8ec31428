using System;

/// <summary>
/// An effect an item adds to the avatar: a prefab per gender (under AvatarParts/), put on one or two
/// nodes of the base model; an empty node is not used.
/// </summary>
[Serializable]
public class ITEM_EFFECT_DATA : DATA
{
	public int master_item_code ;
	public string prefabPathMale ;
	public string prefabPathFemale ;
	public string attachNode1 ;
	public string attachNode2 ;
}
