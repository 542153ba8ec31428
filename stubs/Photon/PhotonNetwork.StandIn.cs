// The host's side of the Photon stand-in (not part of PUN): the realtime server is not rebuilt, so the other
// members of a room are stand-in players that the host (or a test) puts into rooms, and whose room
// property changes it sends. What a stand-in does reaches this client as it would over the network: one
// round trip later, on the player loop, as PUN's callbacks (OnPhotonPlayerConnected,
// OnPhotonCustomRoomPropertiesChanged). RPCs this client sends to the others are recorded in
// StandInRPCs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public static partial class PhotonNetwork
{
    /// <summary>Every RPC this client sent while stand-in players were in its room, with the values as sent.</summary>
    public static readonly List<StandInRPC> StandInRPCs = new List<StandInRPC>();

    /// <summary>A fresh server and client: no connection, rooms, stand-ins, queued messages or views.</summary>
    public static void ResetStandIn()
    {
        state = ClientState.Disconnected;
        localPlayer = new PhotonPlayer(true, string.Empty);
        currentRoom = null;
        rooms.Clear();
        roomList = new RoomInfo[0];
        roomListPending = false;
        clockSynced = false;
        incoming.Clear();
        views.Clear();
        if (handler != null) UnityEngine.Object.DestroyImmediate(handler.gameObject);
        handler = null;
        isMessageQueueRunning = true;
        autoCleanUpPlayerObjects = true;
        StandInRPCs.Clear();
    }

    /// <summary>A stand-in player with its custom properties, in no room yet.</summary>
    public static PhotonPlayer CreateStandInPlayer(string playerName, Hashtable playerProperties)
    {
        PhotonPlayer standIn = new PhotonPlayer(false, playerName);
        standIn.Merge(PhotonWire.CopyStringKeys(playerProperties));
        return standIn;
    }

    /// <summary>A room made by a stand-in player, who is its master client (a null name lets the server
    /// name it). It is listed in the lobby when options.isVisible is set (with the properties of
    /// options.customRoomPropertiesForLobby).</summary>
    public static Room CreateStandInRoom(string roomName, RoomOptions options, PhotonPlayer creator)
    {
        string name = string.IsNullOrEmpty(roomName) ? Guid.NewGuid().ToString() : roomName;
        if (FindRoom(name) != null) throw new InvalidOperationException("A game with the specified id already exist: " + name);
        // The stand-in runs the same game, whose RealtimeManager.Connect turns autoCleanUpPlayerObjects off.
        Room created = new Room(name, options ?? new RoomOptions(), false);
        rooms.Add(created);
        created.Join(creator);
        RoomListChanged();
        return created;
    }

    /// <summary>A stand-in player joins this client's room (OnPhotonPlayerConnected when it arrives).</summary>
    public static void AddStandInPlayer(PhotonPlayer joining)
    {
        if (currentRoom == null) throw new InvalidOperationException("The client is not in a room.");
        AddStandInPlayer(currentRoom.name, joining);
    }

    /// <summary>A stand-in player joins the named room. Its actor number is given when the join arrives.</summary>
    public static void AddStandInPlayer(string roomName, PhotonPlayer joining)
    {
        Room target = FindRoom(roomName);
        if (target == null) throw new InvalidOperationException("Game does not exist: " + roomName);
        if (IsFull(target)) throw new InvalidOperationException("Game full: " + roomName);
        if (target != currentRoom)
        {
            target.Join(joining);
            RoomListChanged();
            return;
        }
        Arrive(() =>
        {
            if (!rooms.Contains(target)) return;
            target.Join(joining);
            RoomListChanged();
            if (target == currentRoom) SendMonoMessage("OnPhotonPlayerConnected", joining);
        });
    }

    /// <summary>The room a stand-in player is in (null when none).</summary>
    public static Room StandInRoomOf(PhotonPlayer standIn)
    {
        return standIn.room;
    }

    /// <summary>The members of a room, ordered by actor number.</summary>
    public static PhotonPlayer[] PlayersIn(Room room)
    {
        return room.players.OrderBy(p => p.ID).ToArray();
    }

    /// <summary>A stand-in player sets custom properties of its room (OnPhotonCustomRoomPropertiesChanged).</summary>
    public static void SetStandInRoomProperties(PhotonPlayer standIn, Hashtable properties)
    {
        Hashtable sent = PhotonWire.CopyStringKeys(properties);
        Room from = standIn.room;
        if (from == null) throw new InvalidOperationException("The stand-in player is not in a room.");
        if (from != currentRoom)
        {
            from.Merge(sent);
            return;
        }
        Arrive(() =>
        {
            from.Merge(sent);
            if (from == currentRoom) SendMonoMessage("OnPhotonCustomRoomPropertiesChanged", sent);
        });
    }
}

/// <summary>An RPC as the stand-in players in the room received it.</summary>
public class StandInRPC
{
    public readonly PhotonPlayer Sender;
    public readonly PhotonPlayer[] Receivers;
    public readonly int ViewID;
    public readonly string MethodName;
    public readonly object[] Parameters;

    public StandInRPC(PhotonPlayer sender, PhotonPlayer[] receivers, int viewID, string methodName, object[] parameters)
    {
        Sender = sender;
        Receivers = receivers;
        ViewID = viewID;
        MethodName = methodName;
        Parameters = parameters;
    }
}
