// Stand-in for the Photon network kit's (PUN) PhotonPlayer (not the real kit): a member of a room, either this
// client's own player or a stand-in player that the host put into a room (see PhotonNetwork.AddStandInPlayer).
using System.Collections.Generic;
using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public class PhotonPlayer
{
    public readonly bool isLocal;
    int actorID = -1;
    string nameField;
    readonly Hashtable customPropertiesField = new Hashtable();
    internal Room room;

    internal PhotonPlayer(bool isLocal, string name)
    {
        this.isLocal = isLocal;
        nameField = name;
    }

    /// <summary>The actor number in the room; -1 for this client outside a room.</summary>
    public int ID
    {
        get { return actorID; }
    }

    public string name
    {
        get { return nameField; }
        set
        {
            if (!isLocal)
            {
                Debug.LogError("Error: Cannot change the name of a remote player!");
                return;
            }
            nameField = value;
        }
    }

    public bool isMasterClient
    {
        get { return room != null && room.masterClientId == actorID; }
    }

    public Hashtable customProperties
    {
        get { return customPropertiesField; }
    }

    /// <summary>
    /// Merges the string-keyed properties (a null value removes the key), sends them to the room and, as PUN
    /// does, raises OnPhotonPlayerPropertiesChanged on this client at once with [player, properties].
    /// </summary>
    public void SetCustomProperties(Hashtable propertiesToSet)
    {
        if (propertiesToSet == null) return;
        Hashtable changed = new Hashtable();
        foreach (KeyValuePair<object, object> pair in propertiesToSet)
        {
            if (pair.Key is string) changed[pair.Key] = pair.Value;
        }
        // In a room the values are sent; a type Photon cannot serialize fails here, as it would in the kit.
        if (room != null) PhotonWire.CopyStringKeys(changed);
        Merge(changed);
        PhotonNetwork.SendMonoMessage("OnPhotonPlayerPropertiesChanged", this, changed);
    }

    internal void Merge(Hashtable changed)
    {
        foreach (KeyValuePair<object, object> pair in changed)
        {
            if (pair.Value == null) customPropertiesField.Remove(pair.Key);
            else customPropertiesField[pair.Key] = pair.Value;
        }
    }

    internal void JoinedRoom(Room joined, int id)
    {
        room = joined;
        actorID = id;
    }

    /// <summary>This client's player goes back to id -1; a member who left keeps the id the others knew.</summary>
    internal void LeftRoom()
    {
        room = null;
        if (isLocal) actorID = -1;
    }

    public override string ToString()
    {
        return string.Format("#{0:00} '{1}'{2}", actorID, nameField, isMasterClient ? "(master)" : string.Empty);
    }
}
