/*
 * Loads the hint panel prefab from Resources, attaches it under a UI parent, points its button at
 * a receiver object, and shows the localized text for a key; Close destroys the panel.
 */
using UnityEngine;
using Eagle;

public class TutorialWindow : MonoBehaviour
{
	private const string basePath = "Tutorial/";
	private UILabel message;

	public TutorialWindow()
	{
	}

	/// <summary>
	/// Opens the hint panel.
	/// </summary>
	public static TutorialWindow Open(string key, GameObject eventReceiver, bool isButton)
	{
		return Open(key, Eagle.UI.UIBehaviour.Find2DUiCamera(false), eventReceiver, isButton);
	}


	public static TutorialWindow Open(string key, Transform parent, GameObject eventReceiver, bool isButton)
	{
		var popup = Instantiate(Resources.Load("Tutorial/Hint Panel")) as GameObject;
		popup.transform.SetParentInitialize(parent);
		var window = popup.GetComponent<TutorialWindow>();
		// Only the first UIButtonMessage found in the hierarchy gets the receiver.
		window.transform.GetComponentInChildren<UIButtonMessage>().target = eventReceiver;
		// With isButton false, the collider is disabled, so the panel ignores taps and sends
		// nothing.
		window.transform.GetComponentInChildren<BoxCollider>().enabled = isButton;
		var nguiTransform = window.transform.GetComponentInChildren<UILabel>();
		nguiTransform.text = TextManager.GetString(key);
		return window;
	}

	/// <summary>
	/// 閉じる
	/// </summary>
	public void Close()
	{
		NGUITools.Destroy(this.gameObject);
	}
}
