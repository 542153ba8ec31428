using UnityEngine;

/// <summary>
/// A part of the HUD that can stop taking touches as a whole.
/// </summary>
public class UIParts : MonoBehaviour
{
	/// <summary>Turns the touch colliders of the part and its children on or off.</summary>
	public void SetEnableCollisionsInChildren(bool enable)
	{
		foreach (Collider collider in GetComponentsInChildren<Collider>(true))
		{
			collider.enabled = enable;
		}
	}
}
