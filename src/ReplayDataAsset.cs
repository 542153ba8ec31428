/*
 * ScriptableObject asset whose only content is the string info.
 */
using UnityEngine;

public class ReplayDataAsset : ScriptableObject
{
	public string info;
}
