/*
 * Shows a box gacha explanation dialog, but only while its feature flag is on and the player has
 * not asked to hide it. Closing the dialog, by button or Android back, saves the checkbox state
 * that decides later showings.
 */
using UnityEngine;
using IxreLix.Network;

public class BoxGachaExplainDialog : MonoBehaviour
{
	[SerializeField]
	private UIToggle dontShowAgainCheck;

	private void OnCloseButton()
	{
		// Saves the checkbox on every close, so an unchecked box on a later close turns the dialog
		// back on.
		PlayerPrefsManager.SetBool(PlayerPrefsManager.UserKey.BoxGachaExplainDialog, dontShowAgainCheck.value);


		gameObject.SetActive(false);
	}

	public void ShowDialog()
	{
		if (!EnabledFeatures.Instance.IsFeatureEnabled("BoxGachaExplainDialog"))
		{
			return;	
		}
		if(PlayerPrefsManager.GetBool(PlayerPrefsManager.UserKey.BoxGachaExplainDialog))
		{
			return;
		}

		gameObject.SetActive(true);
	}

    public void OnAndroidBackButton(AndroidBackListener listener)
    {
        // Marks the back press as handled before closing the dialog the same way as the close
        // button.
        listener.EventReceived = true;
        OnCloseButton();
    }
}
