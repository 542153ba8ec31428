/*
 * Shows one spawned effect prefab at a time from a serialized list. Start spawns the first entry,
 * the Prev and Next buttons step through the list with wraparound and replace the effect, and
 * Update counts the seconds shown beside its name.
 */
using UnityEngine;

public class EffectList : MonoBehaviour {
	[SerializeField]
	private GameObject[] effects;
	private int currentIndex;
	private GameObject currentEffect;
	private float timer;
	
	void PlayeEffect (int index) {
		if (currentEffect) {
			Destroy (currentEffect);
		}
		currentEffect = Instantiate (effects[index]) as GameObject;
		ParticleRoot root = currentEffect.GetComponent<ParticleRoot>();
		// Only non-looping effects destroy themselves after their duration; looping ones stay
		// until the next one replaces them.
		if (root && !root.IsLoop) {
			Destroy (currentEffect, root.Duration);
		}
		timer = 0;
	}
	
	void OnGUI () {
		if (currentEffect) {
			GUI.Label (new Rect (20, 20, 200, 20), currentEffect.name);
			GUI.Label (new Rect (220, 20, 100, 20), "Time:" + timer.ToString("F2"));
		}
		if (GUI.Button (new Rect (20, 40, 80, 40), "Prev")) {
			// Adding Length - 1 keeps the sum non-negative, so with 3 effects index 0 wraps to (0
			// + 2) % 3 = 2.
			currentIndex = (currentIndex + effects.Length - 1) % effects.Length;
			PlayeEffect (currentIndex);
		}
		if (GUI.Button (new Rect (120, 40, 80, 40), "Next")) {
			currentIndex = (currentIndex + 1) % effects.Length;
			PlayeEffect (currentIndex);
		}
	}
	
	// Use this for initialization
	void Start () {
		if (effects.Length > 0) {
			PlayeEffect (0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (currentEffect) {
			timer += Time.deltaTime;
		}
	}
}
