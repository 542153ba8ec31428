// Stand-in for the Photon network kit's (PUN) PhotonNetwork (not the real kit). The realtime server is not
// rebuilt: its rooms live in this process (see PhotonNetwork.StandIn.cs for the host's side: stand-in players
// and rooms). The client side behaves as PUN's does: operations answer after a network round trip, on the
// engine's player loop (PhotonHandler), and only while isMessageQueueRunning; the answers and the room's
// events reach every MonoBehaviour by name (OnJoinedLobby, OnJoinedRoom, OnPhotonPlayerConnected ...), as
// SendMessage does. Property changes this client makes raise their callback at once, as in PUN.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public static partial class PhotonNetwork
{
    enum ClientState { Disconnected, Connecting, OnMaster, InLobby, Joining, InRoom, Leaving }

    /// <summary>Seconds of game time between an operation and its answer (or an event and its arrival).</summary>
    const float RoundTrip = 0.1f;

    /// <summary>The stand-in server's clock when the engine starts, in ms (Photon's server time is arbitrary).</summary>
    const int ServerClockAtStart = 100000;

    // Photon's operation error codes.
    const short GameIdAlreadyExists = 32766;
    const short GameFull = 32765;
    const short GameClosed = 32764;
    const short NoRandomMatchFound = 32760;
    const short GameDoesNotExist = 32758;

    sealed class Incoming
    {
        public float Due;
        public Action Deliver;
    }

    static ClientState state = ClientState.Disconnected;
    static PhotonPlayer localPlayer = new PhotonPlayer(true, string.Empty);
    static Room currentRoom;
    static readonly List<Room> rooms = new List<Room>();
    static RoomInfo[] roomList = new RoomInfo[0];
    static bool roomListPending;
    static bool clockSynced;
    static readonly List<Incoming> incoming = new List<Incoming>();
    static readonly Dictionary<int, PhotonView> views = new Dictionary<int, PhotonView>();
    static PhotonHandler handler;

    /// <summary>While false, arrived messages wait (the game pauses them during scene loads).</summary>
    public static bool isMessageQueueRunning = true;

    /// <summary>Rooms this client creates take it as their autoCleanUp.</summary>
    public static bool autoCleanUpPlayerObjects = true;

    public static bool connected
    {
        get { return state != ClientState.Disconnected && state != ClientState.Connecting; }
    }

    public static bool inRoom
    {
        get { return state == ClientState.InRoom; }
    }

    public static Room room
    {
        get { return state == ClientState.InRoom || state == ClientState.Leaving ? currentRoom : null; }
    }

    public static PhotonPlayer player
    {
        get { return localPlayer; }
    }

    /// <summary>The room's members ordered by actor number; outside a room only this client's player.</summary>
    public static PhotonPlayer[] playerList
    {
        get
        {
            Room r = room;
            if (r == null) return new PhotonPlayer[] { localPlayer };
            return r.players.OrderBy(p => p.ID).ToArray();
        }
    }

    public static string playerName
    {
        get { return localPlayer.name; }
        set { localPlayer.name = value; }
    }

    public static bool isMasterClient
    {
        get { return localPlayer.isMasterClient; }
    }

    /// <summary>The server's clock in seconds; 0 until the first connection has synchronised it.</summary>
    public static double time
    {
        get
        {
            if (!clockSynced) return 0.0;
            uint ms = (uint)(ServerClockAtStart + (int)Math.Round(Time.realtimeSinceStartup * 1000.0));
            return ms / 1000.0;
        }
    }

    // ---------------------------------------------------------------- operations

    /// <summary>Connects to the server and, as PUN's autoJoinLobby does, joins the lobby: OnConnectedToPhoton,
    /// OnJoinedLobby, OnReceivedRoomListUpdate.</summary>
    public static bool ConnectUsingSettings(string gameVersion)
    {
        if (state != ClientState.Disconnected)
        {
            Debug.LogWarning("ConnectUsingSettings() failed. Can only connect while in state 'Disconnected'. Current state: " + state);
            return false;
        }
        state = ClientState.Connecting;
        Arrive(() =>
        {
            state = ClientState.OnMaster;
            clockSynced = true;
            SendMonoMessage("OnConnectedToPhoton");
        });
        Arrive(JoinedLobby);
        return true;
    }

    /// <summary>Ends the connection at once: OnLeftRoom (when in a room), then OnDisconnectedFromPhoton.
    /// Answers still on their way are dropped.</summary>
    public static void Disconnect()
    {
        if (state == ClientState.Disconnected)
        {
            Debug.LogWarning("Can't execute Disconnect() while not connected. Nothing changed. State: " + state);
            return;
        }
        incoming.Clear();
        roomListPending = false;
        bool wasInRoom = currentRoom != null;
        if (wasInRoom) ExitRoom();
        state = ClientState.Disconnected;
        roomList = new RoomInfo[0];
        if (wasInRoom) SendMonoMessage("OnLeftRoom");
        SendMonoMessage("OnDisconnectedFromPhoton");
    }

    /// <summary>A null name lets the server name the room. OnCreatedRoom and OnJoinedRoom, or
    /// OnPhotonCreateRoomFailed([code, message]) when the name is taken.</summary>
    public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
    {
        if (!ReadyForRoomOperation("CreateRoom")) return false;
        ClientState before = state;
        state = ClientState.Joining;
        RoomOptions options = roomOptions ?? new RoomOptions();
        bool autoCleanUp = autoCleanUpPlayerObjects;
        Arrive(() =>
        {
            string name = string.IsNullOrEmpty(roomName) ? Guid.NewGuid().ToString() : roomName;
            if (FindRoom(name) != null)
            {
                state = before;
                SendMonoMessage("OnPhotonCreateRoomFailed", GameIdAlreadyExists, "A game with the specified id already exist.");
                return;
            }
            Room created = new Room(name, options, autoCleanUp);
            rooms.Add(created);
            EnterRoom(created);
            SendMonoMessage("OnCreatedRoom");
            SendMonoMessage("OnJoinedRoom");
        });
        return true;
    }

    /// <summary>Joins a room by name, listed or not: OnJoinedRoom, or OnPhotonJoinRoomFailed([code, message])
    /// when it does not exist, is closed or is full.</summary>
    public static bool JoinRoom(string roomName)
    {
        if (!ReadyForRoomOperation("JoinRoom")) return false;
        ClientState before = state;
        state = ClientState.Joining;
        Arrive(() =>
        {
            Room target = FindRoom(roomName);
            short code = 0;
            string message = null;
            if (target == null) { code = GameDoesNotExist; message = "Game does not exist"; }
            else if (!target.open) { code = GameClosed; message = "Game closed"; }
            else if (IsFull(target)) { code = GameFull; message = "Game full"; }
            if (message != null)
            {
                state = before;
                SendMonoMessage("OnPhotonJoinRoomFailed", code, message);
                return;
            }
            EnterRoom(target);
            SendMonoMessage("OnJoinedRoom");
        });
        return true;
    }

    /// <summary>Joins the oldest open, listed, not full room whose lobby-listed properties hold the expected
    /// values (and whose maxPlayers matches, unless 0 is given): OnJoinedRoom, or OnPhotonRandomJoinFailed.</summary>
    public static bool JoinRandomRoom(Hashtable expectedCustomRoomProperties, byte expectedMaxPlayers)
    {
        if (!ReadyForRoomOperation("JoinRandomRoom")) return false;
        ClientState before = state;
        state = ClientState.Joining;
        Hashtable expected = PhotonWire.CopyStringKeys(expectedCustomRoomProperties);
        Arrive(() =>
        {
            Room found = rooms.FirstOrDefault(r => r.open && r.visible && !IsFull(r)
                && (expectedMaxPlayers == 0 || r.maxPlayers == expectedMaxPlayers)
                && MatchesExpected(r, expected));
            if (found == null)
            {
                state = before;
                SendMonoMessage("OnPhotonRandomJoinFailed", NoRandomMatchFound, "No match found");
                return;
            }
            EnterRoom(found);
            SendMonoMessage("OnJoinedRoom");
        });
        return true;
    }

    /// <summary>OnLeftRoom, then (back on the master server) OnJoinedLobby and OnReceivedRoomListUpdate.</summary>
    public static bool LeaveRoom()
    {
        if (!VerifyCanUseNetwork()) return false;
        if (state != ClientState.InRoom)
        {
            Debug.LogWarning("PhotonNetwork.room is null. You don't have to call LeaveRoom() when you're not in one. State: " + state);
            return false;
        }
        state = ClientState.Leaving;
        Arrive(() =>
        {
            ExitRoom();
            state = ClientState.OnMaster;
            SendMonoMessage("OnLeftRoom");
        });
        Arrive(JoinedLobby);
        return true;
    }

    /// <summary>The rooms of the last room list update (lobby copies).</summary>
    public static RoomInfo[] GetRoomList()
    {
        return roomList.ToArray();
    }

    /// <summary>The master client asks a member to leave; the others then get OnPhotonPlayerDisconnected.</summary>
    public static bool CloseConnection(PhotonPlayer kickPlayer)
    {
        if (!VerifyCanUseNetwork()) return false;
        if (!localPlayer.isMasterClient)
        {
            Debug.LogError("CloseConnection: Only the masterclient can kick another player.");
            return false;
        }
        if (kickPlayer == null || kickPlayer.room != currentRoom)
        {
            Debug.LogError("CloseConnection: No such player connected!");
            return false;
        }
        if (kickPlayer.isLocal) return LeaveRoom();
        Room r = currentRoom;
        Arrive(() => StandInLeaves(kickPlayer, r));
        return true;
    }

    /// <summary>Sends what is queued at once. In-process every operation is sent when it is made, so there is
    /// nothing left to send.</summary>
    public static void SendOutgoingCommands()
    {
    }

    // ---------------------------------------------------------------- client state

    static bool VerifyCanUseNetwork()
    {
        if (connected) return true;
        Debug.LogError("Cannot send messages when not connected. Either connect to Photon OR use offline mode!");
        return false;
    }

    static bool ReadyForRoomOperation(string operation)
    {
        if (state == ClientState.OnMaster || state == ClientState.InLobby) return true;
        Debug.LogError(operation + " failed. Client is not on Master Server or not yet ready to call operations. Wait for callback: OnJoinedLobby or OnConnectedToMaster. State: " + state);
        return false;
    }

    static void JoinedLobby()
    {
        if (state != ClientState.OnMaster) return;
        state = ClientState.InLobby;
        SendMonoMessage("OnJoinedLobby");
        RoomListChanged();
    }

    static void EnterRoom(Room target)
    {
        currentRoom = target;
        target.Join(localPlayer);
        state = ClientState.InRoom;
        RoomListChanged();
    }

    /// <summary>Takes this client out of its room; an emptied room is closed by the server.</summary>
    static void ExitRoom()
    {
        Room left = currentRoom;
        currentRoom = null;
        left.Remove(localPlayer);
        if (left.playerCount == 0) rooms.Remove(left);
        roomList = new RoomInfo[0];
        RoomListChanged();
    }

    /// <summary>A member other than this client leaves a room (kicked, or removed by the host).</summary>
    static void StandInLeaves(PhotonPlayer leaving, Room from)
    {
        if (leaving.room != from) return;
        bool masterSwitched = from.Remove(leaving);
        if (from.playerCount == 0) rooms.Remove(from);
        RoomListChanged();
        if (from != currentRoom) return;
        if (masterSwitched) SendMonoMessage("OnMasterClientSwitched", from.MasterClient);
        SendMonoMessage("OnPhotonPlayerDisconnected", leaving);
    }

    static Room FindRoom(string roomName)
    {
        return rooms.FirstOrDefault(r => r.name == roomName);
    }

    static bool IsFull(Room r)
    {
        return r.maxPlayers > 0 && r.playerCount >= r.maxPlayers;
    }

    static bool MatchesExpected(Room r, Hashtable expected)
    {
        foreach (KeyValuePair<object, object> pair in expected)
        {
            string key = (string)pair.Key;
            if (!r.propsListedInLobby.Contains(key) || !r.customProperties.ContainsKey(key)) return false;
            if (!PhotonWire.SameOnWire(r.customProperties[key], pair.Value)) return false;
        }
        return true;
    }

    /// <summary>A room changed on the server; a client in the lobby gets a fresh room list.</summary>
    internal static void RoomListChanged()
    {
        if (state != ClientState.InLobby || roomListPending) return;
        roomListPending = true;
        Arrive(() =>
        {
            roomListPending = false;
            if (state != ClientState.InLobby) return;
            roomList = rooms.Where(r => r.visible && r.playerCount > 0).Select(r => RoomInfo.ListEntry(r)).ToArray();
            SendMonoMessage("OnReceivedRoomListUpdate");
        });
    }

    // ---------------------------------------------------------------- delivery

    /// <summary>Queues a message that arrives one round trip from now, after those already on their way.</summary>
    static void Arrive(Action deliver)
    {
        float due = Time.realtimeSinceStartup + RoundTrip;
        if (incoming.Count > 0) due = Math.Max(due, incoming[incoming.Count - 1].Due);
        incoming.Add(new Incoming { Due = due, Deliver = deliver });
        EnsureHandler();
    }

    static void EnsureHandler()
    {
        if (handler != null) return;
        GameObject go = new GameObject("PhotonMono");
        UnityEngine.Object.DontDestroyOnLoad(go);
        go.hideFlags = HideFlags.HideInHierarchy;
        handler = go.AddComponent<PhotonHandler>();
    }

    /// <summary>PhotonHandler's Update: delivers what has arrived, while the queue runs.</summary>
    internal static void DispatchIncoming()
    {
        while (isMessageQueueRunning && incoming.Count > 0 && incoming[0].Due <= Time.realtimeSinceStartup + 1e-4f)
        {
            Incoming next = incoming[0];
            incoming.RemoveAt(0);
            next.Deliver();
        }
    }

    /// <summary>PUN's SendMonoMessage: the callback by name to every object that has a MonoBehaviour; several
    /// parameters come as one object[].</summary>
    internal static void SendMonoMessage(string methodName, params object[] parameters)
    {
        List<GameObject> targets = new List<GameObject>();
        foreach (UnityEngine.Object found in UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.MonoBehaviour)))
        {
            GameObject go = ((Component)found).gameObject;
            if (!targets.Contains(go)) targets.Add(go);
        }
        foreach (GameObject go in targets)
        {
            if (go == null) continue;
            if (parameters == null || parameters.Length == 0) go.SendMessage(methodName, SendMessageOptions.DontRequireReceiver);
            else if (parameters.Length == 1) go.SendMessage(methodName, parameters[0], SendMessageOptions.DontRequireReceiver);
            else go.SendMessage(methodName, parameters, SendMessageOptions.DontRequireReceiver);
        }
    }

    // ---------------------------------------------------------------- views and RPCs

    internal static void RegisterView(PhotonView view)
    {
        PhotonView known;
        if (views.TryGetValue(view.viewID, out known) && known != null && known != view)
        {
            Debug.LogError(string.Format("PhotonView ID duplicate found: {0}. New: {1} old: {2}. Maybe one wasn't destroyed on scene load?! Check for 'DontDestroyOnLoad'.", view.viewID, view, known));
        }
        views[view.viewID] = view;
    }

    internal static void UnregisterView(PhotonView view)
    {
        PhotonView known;
        if (views.TryGetValue(view.viewID, out known) && ReferenceEquals(known, view)) views.Remove(view.viewID);
    }

    internal static void RPC(PhotonView view, string methodName, PhotonTargets target, object[] parameters)
    {
        if (!VerifyCanUseNetwork()) return;
        if (state != ClientState.InRoom)
        {
            Debug.LogWarning("RPCs can only be sent in rooms. Call of \"" + methodName + "\" gets executed locally only, if at all.");
            return;
        }
        object[] args = parameters ?? new object[0];
        object[] sent = args.Select(a => PhotonWire.Copy(a)).ToArray();
        PhotonPlayer[] others = currentRoom.players.Where(p => !p.isLocal).ToArray();
        if (others.Length > 0) StandInRPCs.Add(new StandInRPC(localPlayer, others, view.viewID, methodName, sent));
        if (target == PhotonTargets.All) ExecuteRpc(view.viewID, methodName, args, localPlayer);
    }

    /// <summary>Runs the [PunRPC] methods of that name, whose parameters take the arguments (and, last, a
    /// PhotonMessageInfo), on every MonoBehaviour of the view's object.</summary>
    static void ExecuteRpc(int viewID, string methodName, object[] args, PhotonPlayer sender)
    {
        PhotonView view;
        if (!views.TryGetValue(viewID, out view) || view == null)
        {
            Debug.LogWarning("Received RPC \"" + methodName + "\" for viewID " + viewID + " but this PhotonView does not exist!");
            return;
        }
        PhotonMessageInfo info = new PhotonMessageInfo(sender);
        int called = 0;
        foreach (UnityEngine.MonoBehaviour mb in view.GetComponents<UnityEngine.MonoBehaviour>())
        {
            foreach (MethodInfo method in RpcMethods(mb.GetType(), methodName))
            {
                object[] call = FitArguments(method, args, info);
                if (call == null) continue;
                called++;
                object result;
                try
                {
                    result = method.Invoke(mb, call);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException);
                    break;
                }
                IEnumerator routine = result as IEnumerator;
                if (routine != null) mb.StartCoroutine(routine);
                break;
            }
        }
        if (called == 0)
        {
            string types = string.Join(", ", args.Select(a => a == null ? "null" : a.GetType().Name).ToArray());
            Debug.LogError("PhotonView with ID " + viewID + " has no method \"" + methodName + "\" marked with the [PunRPC](C#) or @RPC(JS) property! Args: " + types);
        }
    }

    static IEnumerable<MethodInfo> RpcMethods(Type type, string methodName)
    {
        for (Type t = type; t != null && t != typeof(UnityEngine.MonoBehaviour); t = t.BaseType)
        {
            foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (m.Name == methodName && m.GetCustomAttributes(typeof(PunRPC), true).Length > 0) yield return m;
            }
        }
    }

    static object[] FitArguments(MethodInfo method, object[] args, PhotonMessageInfo info)
    {
        ParameterInfo[] ps = method.GetParameters();
        object[] call;
        if (ps.Length == args.Length)
        {
            call = (object[])args.Clone();
        }
        else if (ps.Length == args.Length + 1 && ps[ps.Length - 1].ParameterType == typeof(PhotonMessageInfo))
        {
            call = new object[ps.Length];
            Array.Copy(args, call, args.Length);
            call[args.Length] = info;
        }
        else
        {
            return null;
        }
        for (int i = 0; i < args.Length; i++)
        {
            Type pt = ps[i].ParameterType;
            object a = call[i];
            if (a == null)
            {
                if (pt.IsValueType) return null;
                continue;
            }
            if (pt.IsInstanceOfType(a)) continue;
            // A received enum arrives as its number (see PhotonWire).
            if (pt.IsEnum && Enum.GetUnderlyingType(pt) == a.GetType())
            {
                call[i] = Enum.ToObject(pt, a);
                continue;
            }
            return null;
        }
        return call;
    }
}

/// <summary>A lobby by name and type. Only the default lobby exists here; the game passes null for it.</summary>
public class TypedLobby
{
}
