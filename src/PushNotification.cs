using UnityEngine;

/// <summary>
/// The device's local notifications. There is no device notification service here: a request is
/// written to the log.
/// </summary>
public class PushNotification
{
	/// <summary>
	/// Asks the device to tell the player when the stamina is full again.
	/// </summary>
	public void FullStamina()
	{
		Debug.Log("[PushNotification] notification requested: FullStamina");
	}
}
