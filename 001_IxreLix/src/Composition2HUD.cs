using UnityEngine;

/// <summary>
/// The composition screen. The item card list is told through eENCHANTSTATE whether it is listing
/// for a plain composition or for an enchant.
/// </summary>
public class Composition2HUD : MonoBehaviour {

    public enum eENCHANTSTATE : byte {
        Normal,
        Enchant,
    }
}
