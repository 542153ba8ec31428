using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Listens to the Android back key (Escape). On a press it sends OnAndroidBackButton(this) to the active
/// objects, newest first (the UI opened last is on top), until one of them sets EventReceived.
/// </summary>
public class AndroidBackListener : MonoBehaviour
{
	/// <summary>Set by the receiver that handles the current press.</summary>
	public bool EventReceived { get; set; }

	private void Update()
	{
		if (!Input.GetKeyDown(KeyCode.Escape))
		{
			return;
		}
		EventReceived = false;
		List<GameObject> receivers = new List<GameObject>();
		foreach (MonoBehaviour behaviour in FindObjectsOfType<MonoBehaviour>())
		{
			if (!receivers.Contains(behaviour.gameObject))
			{
				receivers.Add(behaviour.gameObject);
			}
		}
		receivers.Reverse();
		foreach (GameObject receiver in receivers)
		{
			if (EventReceived)
			{
				break;
			}
			if (receiver != null && receiver.activeInHierarchy)
			{
				receiver.SendMessage("OnAndroidBackButton", this, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// Asks whether to quit the app; Yes quits.
	/// </summary>
	public static void ApplicationQuitDialog()
	{
		YesNoDialogPanel.Open(
			TextManager.GetString("APPLICATION_QUIT_TITLE"),
			TextManager.GetString("APPLICATION_QUIT_MESSAGE"),
			Application.Quit);
	}
}
