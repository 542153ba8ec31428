/*
 * Sends the player back to the main menu when return is pressed.
 */
using Eagle;
using UnityEngine;

public class EventHUDRoot : MonoBehaviour
{
    void OnPressReturnButton()
    {
        SceneSelector.LoadMainMenu();
    }
}
