// Stand-in for the Photon network kit's (PUN) networked-object types (not the real kit): PhotonView (an id
// that RPCs are addressed to), the [PunRPC] mark, PhotonTargets and PhotonMessageInfo (who sent an RPC).
using System;
using UnityEngine;

public class PhotonView : Photon.MonoBehaviour
{
    /// <summary>PUN's id range per player: view id 1005 belongs to actor 1, ids below 1000 to the scene.</summary>
    internal const int MaxViewIds = 1000;

    int viewIdField;

    /// <summary>The actor number of the player who owns this view (0: a scene view).</summary>
    public int ownerId;

    public int viewID
    {
        get { return viewIdField; }
        set
        {
            PhotonNetwork.UnregisterView(this);
            viewIdField = value;
            ownerId = value / MaxViewIds;
            if (value != 0) PhotonNetwork.RegisterView(this);
        }
    }

    public static PhotonView Get(Component component)
    {
        return component.GetComponent<PhotonView>();
    }

    /// <summary>Calls the [PunRPC] method of that name on the views with this view's id, on the targets' sides.</summary>
    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        PhotonNetwork.RPC(this, methodName, target, parameters);
    }

    void OnDestroy()
    {
        PhotonNetwork.UnregisterView(this);
    }
}

/// <summary>Marks a method that PhotonView.RPC may call.</summary>
[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute
{
}

public enum PhotonTargets
{
    /// <summary>Every member of the room; this client runs it at once.</summary>
    All,
    /// <summary>Every member but this client.</summary>
    Others
}

/// <summary>Handed to an RPC method whose last parameter takes it.</summary>
public struct PhotonMessageInfo
{
    public readonly PhotonPlayer sender;

    internal PhotonMessageInfo(PhotonPlayer sender)
    {
        this.sender = sender;
    }
}
