/*
 * Seats an avatar on the podium and plays its animation; the caller gets the animation back, or
 * null when none is assigned.
 */
using UnityEngine;

public class Podium : MonoBehaviour {
	[SerializeField] private Transform Locator;
	[SerializeField] private Animation anim;

	public void RideOn(GameObject avatar) {
		avatar.transform.parent = Locator;
		// Zeroing the local position puts the avatar exactly on the locator.
		avatar.transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	public Animation PlayAnimation( ) {
		if ( anim == null ) { return null; }

		anim.Play();
		return anim;
	}
}
