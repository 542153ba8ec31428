/*
 * At start, activates the target (this object when unset) only when realtime mode is instant.
 */
using UnityEngine;
using Eagle.Realtime;

public class ActiveInInstantRealtime : MonoBehaviour {

	[SerializeField] private GameObject target;

	private void Start() {
		if(target == null) {
			target = this.gameObject;
		}

		target.SetActive(RealtimeManager.Instance.IsInstant());
	}
}
