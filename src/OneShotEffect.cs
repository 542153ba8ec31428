using UnityEngine;

/// <summary>
/// Effects played once where something happens (the impact of a shot): a copy of the effect prefab for the
/// kind of impact, removed after its time.
/// </summary>
public class OneShotEffect : MonoBehaviour
{
	[SerializeField]
	private GameObject impactEffect;
	[SerializeField]
	private GameObject niceImpactEffect;
	[SerializeField]
	private float lifeTime = 2f;

	public void PlayImpact(Vector3 position, ShotImpactType impactType)
	{
		GameObject prefab = impactType == ShotImpactType.Nice ? niceImpactEffect : impactEffect;
		GameObject effect = Instantiate(prefab, position, Quaternion.identity) as GameObject;
		Destroy(effect, lifeTime);
	}
}
