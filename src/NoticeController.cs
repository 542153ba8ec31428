/*
 * Shows a web panel on the UI camera with the URL registered under "WebViewUrl" in
 * SharedObjectManager, and returns to the title scene when the panel closes.
 */
using UnityEngine;
using Eagle;
using Eagle.UI;

public class NoticeController : MonoBehaviour {

	[SerializeField]
	Camera uiCamera;

	[SerializeField]
	GameObject noticeWebPanelPrefab;

	void Awake() {
		ShowWebView();
	}

	void ShowWebView() {
		NoticeWebPanel noticeWebPanel = UIBehaviour.LoadChildUIFromPrefab(uiCamera.transform, noticeWebPanelPrefab).GetComponent<NoticeWebPanel>();
		noticeWebPanel.SetupWebView(uiCamera, false);
		noticeWebPanel.onClose += () => {
			SceneSelector.LoadTitle();
		};
		string url = (string)SharedObjectManager.Get ("WebViewUrl"); 
		noticeWebPanel.LoadURL(url);
	}
}
