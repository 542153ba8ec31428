/*
 * Collects the HoleRing children once in Awake, relays each ring's OnHitRing message as the
 * onHitHoleRing event, and answers count queries over the collected rings.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

public class HoleRingRoot : MonoBehaviour {

	public event Action<HoleRing> onHitHoleRing;

	private List<HoleRing> holeRings;

	private void Awake() {
		this.SetupChallengeHoleRings();
	}

	private void OnHitRing(HoleRing ring) {
		if (this.onHitHoleRing != null) {
			this.onHitHoleRing(ring);
		}
	}

	public int GetRingNum() {
		return this.holeRings.Count;
	}

	private void SetupChallengeHoleRings() {
		// Without the includeInactive flag, rings on children that are inactive at Awake are left
		// out of every count.
		this.holeRings = new List<HoleRing>(this.GetComponentsInChildren<HoleRing>());
	}

	private void HideHoleRings() {
		this.holeRings.ForEach(r => r.HideRing());
	}

	public void HideByScore(int score) {
		if (score >= 0) {
			this.HideHoleRings();
		}
	}

	public bool IsHitAllRings() {
		return holeRings.All(r => r.IsHit);
	}

	public int HitNum() {
		return holeRings.Count(r => r.IsHit);
	}
}
