using UnityEngine;

/// <summary>
/// The dark cover laid over the screen behind a popup; its object is shown and hidden with the popup.
/// Its look is the prefab's own.
/// </summary>
public class ScreenCover : MonoBehaviour
{
}
