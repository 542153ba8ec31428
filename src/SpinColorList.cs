/*
 * Inspector pair of a spin power threshold and the direction arrow colour used from that power.
 */
using UnityEngine;

[System.Serializable]
public class SpinColorList
{
	[SerializeField] int spinPower;
	public int SpinPower { get { return spinPower; } }

	[SerializeField] Color arrowColor;
	public Color ArrowColor { get { return arrowColor; } }
}
