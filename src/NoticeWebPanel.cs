using System;
using UnityEngine;
using Eagle.UI;

/// <summary>
/// A panel that shows a web page (notices, event details, gacha movies). There is no browser here:
/// the panel keeps the page's URL and shows it in its label. Its close button sends OnCloseButton.
/// </summary>
public class NoticeWebPanel : UIBehaviour
{
	private static readonly string prefabPath = "UIs/Shareds/Notice Web Panel";

	[SerializeField]
	private UILabel urlLabel;

	public event Action onClose;

	/// <summary>
	/// Opens a panel on the 2D UI camera showing the page.
	/// </summary>
	public static NoticeWebPanel Open(string url)
	{
		Transform uiCamera = Find2DUiCamera(false);
		NoticeWebPanel panel = LoadChildUIFromPath(uiCamera, prefabPath).GetComponent<NoticeWebPanel>();
		panel.SetupWebView(uiCamera == null ? null : uiCamera.GetComponent<Camera>(), false);
		panel.LoadURL(url);
		return panel;
	}

	/// <summary>
	/// Fits the page's view to the UI camera's screen (fullScreen: over the whole screen rather than
	/// inside the panel's frame). Without a browser nothing is drawn, so there is nothing to fit.
	/// </summary>
	public void SetupWebView(Camera uiCamera, bool fullScreen)
	{
	}

	public void LoadURL(string url)
	{
		urlLabel.text = url;
	}

	private void OnCloseButton()
	{
		if (onClose != null)
		{
			onClose();
		}
		NGUITools.Destroy(gameObject);
	}
}
