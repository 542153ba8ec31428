using System.Linq;
using UnityEngine;

/// <summary>
/// The root of an effect made of particle systems: whether it loops and how long one play lasts.
/// </summary>
public class ParticleRoot : MonoBehaviour
{
	public bool IsLoop
	{
		get { return GetComponentsInChildren<ParticleSystem>(true).Any(p => p.loop); }
	}

	public float Duration
	{
		get { return GetComponentsInChildren<ParticleSystem>(true).Select(p => p.duration).DefaultIfEmpty(0f).Max(); }
	}
}
