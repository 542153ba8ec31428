using UnityEngine;

/// <summary>
/// Shows the long-press effect (a LongPressEffect prefab) under this object while a button is held.
/// </summary>
public class InstantiateLongPressEffect : MonoBehaviour
{
	[SerializeField]
	private GameObject effectPrefab;

	private GameObject effect;

	/// <summary>
	/// Starts the effect anew (a running one is replaced).
	/// </summary>
	public void Show()
	{
		Hide();
		effect = NGUITools.AddChild(gameObject, effectPrefab);
	}

	public void Hide()
	{
		if (effect != null)
		{
			NGUITools.Destroy(effect);
			effect = null;
		}
	}
}
