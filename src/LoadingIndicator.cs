/*
 * Shows a shared loading panel under the 2D UI camera, kept as one static instance with a
 * reference count. Create either raises the count or builds the panel hidden. Show reveals it, and
 * each Hide lowers the count, destroying the panel only when the count reaches zero.
 */
using UnityEngine;

public class LoadingIndicator : MonoBehaviour
{
	[SerializeField] private GameObject loadingPanel;

	private static LoadingIndicator instance = null;
	/// <summary>
	/// Number of outstanding Create calls; two Creates followed by one Hide leave it at 1 and the
	/// panel alive.
	/// </summary>
	private int reference;

	private void HideAnimation()
	{
		this.loadingPanel.SetActive(false);
	}

	private void PlayAnimation()
	{
		this.loadingPanel.SetActive(true);
	}

	public static void Create(string debugInfo = "")
	{
		if (instance != null)
		{
			instance.reference++;
			return;
		}

		// If no camera is found the method returns without an instance, so later Show and Hide
		// calls do nothing.
		Camera camera2D = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("2D UI"));
		if (camera2D == null)
		{
			Debug.LogWarning("[COMMON] Could not access 2D camera on API access at " + Application.loadedLevelName + "/" + debugInfo);
			return;
		}

		GameObject prefab = (GameObject)Resources.Load("UIs/Shareds/Loading Indicator") ;
		instance = NGUITools.AddChild(camera2D.gameObject, prefab).GetComponent<LoadingIndicator>();
		instance.reference = 1;
		instance.HideAnimation();
	}

	public static void Show()
	{
		if (instance == null)
		{
			return;
		}

		instance.PlayAnimation();
	}

	public static void Hide()
	{
		if (instance == null)
		{
			return;
		}

		instance.reference--;
		if (instance.reference > 0)
		{
			return;
		}

		Destroy(instance.gameObject);
		instance = null;
	}
}
