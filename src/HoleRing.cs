/*
 * Ring targets for the golf ball: on Awake a ring spawns its model and effect as children; when a
 * GolfBall-layer collider enters its trigger it marks itself hit, notifies ancestors through
 * OnHitRing, hides itself, and spawns a vanish effect.
 */
using UnityEngine;

public class HoleRing : MonoBehaviour {

	public bool IsHit{ get; private set; }

	private int golfBallLayer;

	private GameObject model;
	private GameObject effect;

	private static readonly string ringModelPath = "GolfCourseObjects/HoleRing_01";
	private static readonly string ringEffectPath = "EF_MP_004_003";
	private static readonly string vanishEffectPath = "EF_MP_004_001";
	private static readonly string hitEffectPath = "EF_MP_004_002";

	private void Awake() {
		// NameToLayer returns -1 for an unknown layer name, which no object's layer can equal, so
		// hits would never register.
		this.golfBallLayer = LayerMask.NameToLayer("GolfBall");
		this.LoadObject();
	}

	private void OnTriggerEnter(Collider coll) {
		if (coll.gameObject.layer == this.golfBallLayer) {
			this.IsHit = true;
			// SendMessageUpwards reaches components on this object and its ancestors, which is how
			// a parent HoleRingRoot learns of the hit.
			this.SendMessageUpwards("OnHitRing", this);
			this.Vanish();
		}
	}

	public void HideRing() {
		this.model.SetActive(false);
		this.effect.SetActive(false);
		// Disabling the collider stops further trigger entries, so the ball cannot set off this
		// ring again.
		this.collider.enabled = false;
	}

	private void LoadObject() {
		var modelObj = Resources.Load(ringModelPath);
		if (modelObj) {
			this.model = Instantiate(modelObj, this.transform.position, this.transform.rotation) as GameObject;
			this.model.transform.parent = this.transform;
			this.model.transform.localScale = Vector3.one;
		}
		var eftObj = Resources.Load(ringEffectPath);
		if (eftObj) {
			this.effect = Instantiate(eftObj, this.transform.position, this.transform.rotation) as GameObject;
			this.effect.transform.parent = this.transform;
			this.effect.transform.localScale = Vector3.one;
		}
	}

	private void Vanish() {
		this.HideRing();

		var vanishObj = Resources.Load(vanishEffectPath);
		// The vanish effect is not parented to the ring, so it stays in the scene independently of
		// the hidden ring.
		var obj = Instantiate(vanishObj) as GameObject;
		obj.transform.position = this.transform.position;
	}

	public static void AddEffect(GameObject parent) {
		var obj = Resources.Load(hitEffectPath) as GameObject;
		var hitEffect = Instantiate(obj, parent.transform.transform.position, parent.transform.rotation) as GameObject;
		hitEffect.transform.parent = parent.transform;
		hitEffect.transform.localPosition = obj.transform.localPosition;
		hitEffect.transform.localScale = obj.transform.localScale;
	}

	private class RingObject {
	
		public RingObject(string modelPath, string effectPath) {
			this.ModelPath = modelPath;
			this.EffectPath = effectPath;
		}

		public string ModelPath {
			get ;
			set;
		}

		public string EffectPath {
			get ;
			set;
		}
	}
}
