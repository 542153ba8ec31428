// Stand-in for the Photon network kit's (PUN) room types (not the real kit): RoomInfo (a room as the lobby
// lists it: only the custom properties listed for the lobby), Room (the room the client is in, whose state
// lives in-process, see PhotonNetwork) and RoomOptions (what CreateRoom sets up).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public class RoomInfo
{
    protected string nameField;
    protected int maxPlayersField;
    protected bool openField = true;
    protected bool visibleField = true;
    protected Hashtable customPropertiesField = new Hashtable();
    int listedPlayerCount;

    protected RoomInfo(string roomName)
    {
        nameField = roomName;
    }

    /// <summary>The lobby's copy of a room, taken when the room list arrives.</summary>
    internal static RoomInfo ListEntry(Room room)
    {
        RoomInfo info = new RoomInfo(room.name);
        info.maxPlayersField = room.maxPlayers;
        info.openField = room.open;
        info.visibleField = room.visible;
        info.listedPlayerCount = room.playerCount;
        foreach (string key in room.propsListedInLobby)
        {
            if (room.customProperties.ContainsKey(key)) info.customPropertiesField[key] = PhotonWire.Copy(room.customProperties[key]);
        }
        return info;
    }

    public string name
    {
        get { return nameField; }
    }

    public virtual int playerCount
    {
        get { return listedPlayerCount; }
    }

    public int maxPlayers
    {
        get { return maxPlayersField; }
    }

    public bool open
    {
        get { return openField; }
    }

    public bool visible
    {
        get { return visibleField; }
    }

    public Hashtable customProperties
    {
        get { return customPropertiesField; }
    }

    public override string ToString()
    {
        return string.Format("Room: '{0}' {1},{2} {3}/{4}", nameField, visibleField ? "visible" : "hidden", openField ? "open" : "closed", playerCount, maxPlayersField);
    }
}

/// <summary>
/// A room on the in-process server. The client in it reads and writes this same object; stand-in players are
/// members of it too.
/// </summary>
public class Room : RoomInfo
{
    internal readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
    internal string[] propsListedInLobby = new string[0];
    internal int masterClientId;
    int nextActorNumber = 1;
    readonly bool autoCleanUpField;

    internal Room(string roomName, RoomOptions options, bool autoCleanUp) : base(roomName)
    {
        maxPlayersField = options.maxPlayers;
        openField = options.isOpen;
        visibleField = options.isVisible;
        customPropertiesField = PhotonWire.CopyStringKeys(options.customRoomProperties);
        if (options.customRoomPropertiesForLobby != null) propsListedInLobby = options.customRoomPropertiesForLobby.ToArray();
        autoCleanUpField = autoCleanUp;
    }

    public override int playerCount
    {
        get { return players.Count; }
    }

    public new int maxPlayers
    {
        get { return maxPlayersField; }
        set
        {
            WarnIfNotInside("maxPlayers");
            maxPlayersField = value;
            PhotonNetwork.RoomListChanged();
        }
    }

    public new bool open
    {
        get { return openField; }
        set
        {
            WarnIfNotInside("open");
            openField = value;
            PhotonNetwork.RoomListChanged();
        }
    }

    public new bool visible
    {
        get { return visibleField; }
        set
        {
            WarnIfNotInside("visible");
            visibleField = value;
            PhotonNetwork.RoomListChanged();
        }
    }

    /// <summary>Whether a leaving player's instantiated objects are removed (set from the creator's
    /// PhotonNetwork.autoCleanUpPlayerObjects).</summary>
    public bool autoCleanUp
    {
        get { return autoCleanUpField; }
    }

    /// <summary>
    /// Merges the string-keyed properties (a null value removes the key), sends them to the room and, as PUN
    /// does, raises OnPhotonCustomRoomPropertiesChanged on this client at once.
    /// </summary>
    public void SetCustomProperties(Hashtable propertiesToSet)
    {
        if (propertiesToSet == null) return;
        Hashtable changed = new Hashtable();
        foreach (KeyValuePair<object, object> pair in propertiesToSet)
        {
            if (pair.Key is string) changed[pair.Key] = pair.Value;
        }
        // The send serializes the values; a type Photon cannot send fails here, as it would in the kit.
        PhotonWire.CopyStringKeys(changed);
        Merge(changed);
        PhotonNetwork.SendMonoMessage("OnPhotonCustomRoomPropertiesChanged", changed);
    }

    internal void Merge(Hashtable changed)
    {
        bool listedChanged = false;
        foreach (KeyValuePair<object, object> pair in changed)
        {
            if (pair.Value == null) customPropertiesField.Remove(pair.Key);
            else customPropertiesField[pair.Key] = pair.Value;
            if (propsListedInLobby.Contains((string)pair.Key)) listedChanged = true;
        }
        if (listedChanged) PhotonNetwork.RoomListChanged();
    }

    internal int Join(PhotonPlayer player)
    {
        int id = nextActorNumber++;
        player.JoinedRoom(this, id);
        players.Add(player);
        UpdateMasterClient();
        return id;
    }

    /// <summary>Takes the player out; returns true when the master client changed to another member.</summary>
    internal bool Remove(PhotonPlayer player)
    {
        int before = masterClientId;
        players.Remove(player);
        player.LeftRoom();
        UpdateMasterClient();
        return players.Count > 0 && before != masterClientId;
    }

    /// <summary>The server makes the member with the lowest actor number the master client.</summary>
    void UpdateMasterClient()
    {
        masterClientId = players.Count == 0 ? 0 : players.Min(p => p.ID);
    }

    internal PhotonPlayer MasterClient
    {
        get { return players.FirstOrDefault(p => p.ID == masterClientId); }
    }

    void WarnIfNotInside(string what)
    {
        if (PhotonNetwork.room != this) Debug.LogWarning("Can't set " + what + " when not in that room.");
    }
}

public class RoomOptions
{
    public int maxPlayers;
    public bool isOpen = true;
    public bool isVisible = true;
    public Hashtable customRoomProperties;
    public string[] customRoomPropertiesForLobby;
}
