/*
 * Inspector pair of a spin power threshold and the effect prefab created when power reaches it.
 */
using UnityEngine;

[System.Serializable]
public class SpinEffect
{
	[SerializeField] int spinPower;
	public int SpinPower { get { return spinPower; } }

	[SerializeField] GameObject effectPrefab;
	public GameObject EffectPrefab { get { return effectPrefab; } }
}
