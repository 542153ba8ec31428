// Stand-in for the Photon network kit's (PUN) MonoBehaviour pieces (not the real kit): Photon.MonoBehaviour,
// the base the game's Photon-aware components derive from; the handler object that PUN keeps in every scene to
// dispatch incoming messages on the player loop; and DisconnectCause.
using UnityEngine;

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
    }
}

/// <summary>
/// PUN's "PhotonMono" object: kept across scene loads; each Update dispatches the messages that have arrived,
/// unless PhotonNetwork.isMessageQueueRunning is false.
/// </summary>
internal class PhotonHandler : UnityEngine.MonoBehaviour
{
    void Update()
    {
        PhotonNetwork.DispatchIncoming();
    }
}

/// <summary>Why a connection failed or dropped.</summary>
public enum DisconnectCause
{
    /// <summary>The server could not be reached.</summary>
    ExceptionOnConnect = 1023
}
