/*
 * Answers the Android back button by marking the event received and opening the application quit
 * dialog.
 */
using UnityEngine;
using IxreLix;
using IxreLix.Network;

public class TouchEffect : MonoBehaviour
{
	public void OnAndroidBackButton (AndroidBackListener listener)
	{
		listener.EventReceived = true;
		AndroidBackListener.ApplicationQuitDialog();
	}
}
