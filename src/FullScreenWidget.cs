/*
 * Anchors the widget to the 2D UI camera at Awake, or to the first camera tagged Loading when none
 * is found.
 */
using Eagle.UI;
using System.Linq;
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
public class FullScreenWidget : MonoBehaviour
{
	protected UIWidget widget;

	public void Awake ()
	{
		widget = GetComponent<UIWidget>();
		var nguiCamera = UIBehaviour.Find2DUiCamera(false);
		if (nguiCamera != null)
		{
			widget.SetAnchor(nguiCamera);
		}
		else
		{
			widget.SetAnchor(UnityEngine.Camera.allCameras.Where(c => c.gameObject.tag == "Loading").FirstOrDefault().transform);
		}
	}
}
