/*
 * Wraps the Photon room the client is currently in, exposing its custom room properties as typed
 * values and turning property-change notifications into C# events. A battle cycles through
 * waiting, hole selection and playing: StartRealtimeBattle fixes the shared player order and
 * resets the per-hole properties, StartHole and DeclareCupIn record each hole's start and earliest
 * cup-in, and FinishHole clears them again. Because the properties live on the room, values
 * written by one client reach the others through OnPropertiesChanged. PreviousRoomName is
 * refreshed on construction and on each join or create, so the last room name is still known after
 * leaving.
 */
using System;
using IxreLix.Network;
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using System.Text;

namespace Eagle.Realtime
{
  // 待機→ホール決定→対戦中→待機→...の繰り返し
  public class RealtimeRoom
  {
    public Action<RoomState> onStateChanged;
    public Action<int> onHoleSetChanged;
    public Action<double> onCupInTimeChanged;
    public Action onStartHole;
    public Action<string> onDisplayNameChanged;

    public RealtimeRoom()
    {
      // Subscribing to both join and create makes PreviousRoomName track whichever room the client
      // enters.
      ResetCurrentRoom();

      RealtimeManager.Instance.onJoinedRoom += ResetCurrentRoom;
      RealtimeManager.Instance.onCreatedRoom += ResetCurrentRoom;

      RealtimeManager.Instance.onPhotonCustomRoomPropertiesChanged += OnPropertiesChanged;
    }

    // Room

    private Room Room { get { return PhotonNetwork.room; } }

    public string Name { get { return Room == null ? null : Room.name; } }
    public int PlayerCount { get { return Room == null ? 0 : Room.playerCount; } }

    public int maxPlayers
    {
      get { return Room == null ? 0 : Room.maxPlayers; }
      set { Room.maxPlayers = value; }
    }

    public bool Open
    {
      get { return Room == null ? false : Room.open; }
      set { Room.open = value; }
    }

    public bool Visible
    {
      get { return Room == null ? false : Room.visible; }
      set { Room.visible = value; }
    }

    public RoomState State
    {
      // With no room the state reads as Waiting; otherwise the stored property is unboxed as a
      // byte and then converted to RoomState.
      get { return Room == null ? RoomState.Waiting : (RoomState)(byte)Room.GetProperty(RoomProperty.State); }
      set { if (Room != null) Room.SetProperty(RoomProperty.State, value); }
    }

    // MEMO: Enumはサーバーの挙動に影響が出るのでやらない
    public int RealtimeHoleSetCode
    {
      get { return Room == null ? 0 : (int)Room.GetProperty(RoomProperty.RealtimeHoleSetCode); }
      set { Room.SetProperty(RoomProperty.RealtimeHoleSetCode, value); }
    }

    public int BattleId
    {
      // The `as int?` test lets a missing or non-int BattleId fall back to -1 instead of failing
      // the cast.
      get { return Room == null ? -1 : Room.GetProperty(RoomProperty.BattleId) as int? ?? -1; }
    }

    /// <summary>
    /// Builds a comma-separated list of the other players' character ids, always ending in "0".
    /// With ids 5, 7 and 9 and selfId 7, the result is "5,9,0". With no other players, it is just
    /// "0".
    /// </summary>
    public string OtherMemberIds(int selfId)
    {
      StringBuilder sb = new StringBuilder();
      foreach (var player in PhotonNetwork.playerList)
      {
        int characterId = (int)player.GetProperty(PlayerProperty.CharacterId);
        if (characterId == selfId)
        {
          continue;
        }

        sb.Append(characterId.ToString());
        sb.Append(",");
      }
      sb.Append("0");
      return sb.ToString();
    }

    public List<int> MemberIdList()
    {
      // Four fixed slots; slots beyond the current player count stay 0. For example, players 11
      // and 22 give [11, 22, 0, 0].
      List<int> ids = new List<int> { 0, 0, 0, 0 };

      int index = 0;
      List<int> orderedIds = PhotonNetwork.playerList.Select((p) => (int)p.GetProperty(PlayerProperty.UserId)).ToList();
      foreach (int userId in orderedIds)
      {
        ids[index++] = userId;
      }

      return ids;
    }

    public IList<RealtimePlayer> PullOrderedPlayerList()
    {
      List<RealtimePlayer> playerList = PhotonNetwork.playerList.Select((p) => new RealtimePlayer(p)).ToList();
      // The order comes from the shared OrderedUserIdList property, not from Photon's player list. An
      // id whose player has left yields a null entry, so the result keeps the agreed order and
      // length.
      int[] orderedPlayerIds = (int[])Room.GetProperty(RoomProperty.OrderedUserIdList);
      return orderedPlayerIds.Select((int id) => playerList.FirstOrDefault((RealtimePlayer p) => p.UserId == id)).ToList().AsReadOnly();
    }

    public void FixOrderedPlayerList(IList<RealtimePlayer> realtimePlayerList)
    {
      // Stores only user ids, so PullOrderedPlayerList can rebuild the same order on every client.
      int[] playerIds = realtimePlayerList.Select(p => p.UserId).ToArray();
      Room.SetProperty(RoomProperty.OrderedUserIdList, playerIds);
    }

    public int StartingMemberCount
    {
      get
      {
        // A missing or non-int property falls back to RealtimeManager's StartingMemberCount.
        var count = Room.GetProperty(RoomProperty.StartingMemberCount) as int?;
        if (count == null)
          return RealtimeManager.Instance.StartingMemberCount;
        else
          return (int)count;
      }
      private set { Room.SetProperty(RoomProperty.StartingMemberCount, value); }
    }

    public string DisplayName
    {
      get { return Room == null ? null : Room.GetProperty(RoomProperty.DisplayName) as string; }
      set { Room.SetProperty(RoomProperty.DisplayName, value); }
    }

    public int CreatorCharacterId
    {
      get { return Room == null ? 0 : (int)Room.GetProperty(RoomProperty.CreatorCharacterId); }
    }

    public int GolfForceGroup
    {
      get { return Room == null ? 0 : (int)Room.GetProperty(RoomProperty.GolfForceGroup); }
    }

    public int RoomStateForBigQuery
    {
      // Reports 0 when not playing, otherwise the 1-based hole number, so CurrentHoleSetIndex 2
      // gives 3.
      get { return IsPlaying() ? CurrentHoleSetIndex + 1 : 0; }
    }

    public string DifficultSpriteName
    {
      get { return Room == null ? null : Room.GetProperty(RoomProperty.TagDifficultGroup) as string; }
    }

    public string TimeSpriteName
    {
      get { return Room == null ? null : Room.GetProperty(RoomProperty.TagTimeGroup) as string; }
    }

    public int CurrentHoleSetIndex
    {
      get { return Room == null ? 0 : (int)Room.GetProperty(RoomProperty.CurrentHoleSetIndex); }
      set { Room.SetProperty(RoomProperty.CurrentHoleSetIndex, value); }
    }

    public REALTIME_HOLE_DATA RealtimeHoleData
    {
      get { return MasterDataManager.Instance.Get<RealtimeHoleTable>().Get(RealtimeHoleSetCode); }
    }

    // 3～9打までしか対応できないのが不便だがしょうがない
    public int CurrentHoleCountdownLimit
    {
      // Without hole data the limit is 30; otherwise the 1-based hole number is passed, e.g. index
      // 0 asks for hole 1.
      get { return RealtimeHoleData == null ? 30 : RealtimeHoleData.CountDownLimit(CurrentHoleSetIndex + 1); }
    }

    /// <summary>
    /// 0 marks "no cup-in yet". DeclareCupIn overwrites it, and the change handler filters it out
    /// so resets never fire onCupInTimeChanged.
    /// </summary>
    private static readonly double undefinedCupInTime = 0;
    private double CurrentHoleCupInTime
    {
      get { return Room.GetProperty(RoomProperty.CurrentHoleCupInTime) as double? ?? undefinedCupInTime; }
      set { Room.SetProperty(RoomProperty.CurrentHoleCupInTime, value); }
    }

    public bool WasStartedHole
    {
      get { return Room.GetProperty<bool>(RoomProperty.WasStartedHole); }
      private set { Room.SetProperty(RoomProperty.WasStartedHole, value); }
    }

    // 退室したら次のプロパティが参照しているのはGameLobbyになるので、
    // 直前の部屋名を残しておくための変数
    public string PreviousRoomName { get; private set; }
    private void ResetCurrentRoom()
    {
      PreviousRoomName = Name;
    }

    private void OnPropertiesChanged(Hashtable propertiesThatChanged)
    {
      // Each watched key is routed to its event through CallbackOnPropertyContains; State, hole
      // set and display name are forwarded unfiltered.
      propertiesThatChanged.CallbackOnPropertyContains<RoomState>(RoomProperty.State, onStateChanged);
      propertiesThatChanged.CallbackOnPropertyContains<int>(RoomProperty.RealtimeHoleSetCode, onHoleSetChanged);
      propertiesThatChanged.CallbackOnPropertyContains<double>(RoomProperty.CurrentHoleCupInTime, (time) =>
        {
          if (onCupInTimeChanged != null && time != undefinedCupInTime)
          {
            onCupInTimeChanged(time);
          }
        });
      propertiesThatChanged.CallbackOnPropertyContains<bool>(RoomProperty.WasStartedHole,
        (wasStarted) =>
        {
          // Only a true value raises onStartHole, so the false written by FinishHole or
          // StartRealtimeBattle stays silent.
          if (onStartHole != null && wasStarted)
          {
            onStartHole();
          }
        }
      );

      propertiesThatChanged.CallbackOnPropertyContains<string>(RoomProperty.DisplayName, onDisplayNameChanged);
    }

    private static readonly string holeInfoPrefix = "HoleInfo_";
    public void SetPlayRecord(int hole_number, HolePlayRecordInfo playRecord)
    {
      // Each hole gets its own key, e.g. hole 3 is stored under "HoleInfo_3" as the record's
      // string form, which GetPlayRecord parses back.
      Room.SetProperty(holeInfoPrefix + hole_number.ToString(), playRecord.ToString());
    }

    public HolePlayRecordInfo GetPlayRecord(int hole_number)
    {
      string record = Room.GetProperty(holeInfoPrefix + hole_number.ToString()) as string;
      return HolePlayRecordInfo.Parse(record);
    }

    // 部屋に入ったら全員が呼ぶ
    public void StartRealtimeBattle(int battleId, IList<RealtimePlayer> playerList)
    {
      // The player order is written before the state flips to Playing, and the per-hole values are
      // reset in the same batch, so a new battle starts with no leftover cup-in time or started
      // flag.
      FixOrderedPlayerList(playerList);

      Room.SetProperty(new Dictionary<RoomProperty, object>{
        { RoomProperty.BattleId, battleId },
        { RoomProperty.State,    RoomState.Playing },
        { RoomProperty.CurrentHoleSetIndex, 0 },
        { RoomProperty.StartingMemberCount, PlayerCount },
        { RoomProperty.CurrentHoleCupInTime, undefinedCupInTime },
        { RoomProperty.WasStartedHole, false },
      });
      // Flushes the queued property changes right away instead of waiting for the next regular
      // send.
      PhotonNetwork.SendOutgoingCommands();
    }

    public void FinishRealtimeBattle()
    {
      State = RoomState.Waiting;
      PhotonNetwork.SendOutgoingCommands();
    }

    public void StartHole()
    {
      // Captures the head count at hole start, which AllStartingMemberStateIsCupIn later compares
      // against.
      StartingMemberCount = PlayerCount;
      WasStartedHole = true;
    }

    public void UpdateStartingMemberCount()
    {
      // Only ever raises the count, so players who leave mid-hole are still counted as starters.
      if (StartingMemberCount < PlayerCount)
        StartingMemberCount = PlayerCount;
    }

    public bool AllStartingMemberStateIsCupIn()
    {
      var numberOfCupIn = PhotonNetwork.playerList.Where(p => p.GetPlayerStateProperty() == PlayerState.CupIn).Count();
      // Requires an exact match. Counting CupIn players in the current player list equal to the
      // starting count ends the hole.
      return (numberOfCupIn == StartingMemberCount);
    }

    public bool IsWaiting()
    {
      return State == RoomState.Waiting;
    }

    public bool IsPlaying()
    {
      return State == RoomState.Playing;
    }

    public bool CanResumeGame(int battleId, int currentHoleSetIndex)
    {
      // A client may rejoin only while the room is playing the same battle and the same hole index
      // it remembers.
      return IsPlaying() && (battleId == BattleId) && (currentHoleSetIndex == CurrentHoleSetIndex);
    }

    public void DeclareCupIn()
    {
      double prevTime = CurrentHoleCupInTime;
      double nextTime = PhotonNetwork.time;
      // Keeps the earliest cup-in across clients. A stored 105.2 with now at 103.0 is replaced by
      // 103.0, while now at 108.0 leaves it unchanged.
      if (prevTime == undefinedCupInTime || prevTime > nextTime)
      {
        CurrentHoleCupInTime = nextTime;
      }
    }

    public void FinishHole()
    {
      // Resetting to the undefined value lets the next hole's first DeclareCupIn take effect.
      CurrentHoleCupInTime = undefinedCupInTime;
      WasStartedHole = false;
    }

    public bool IsEmpty()
    {
      return Room == null;
    }

    public bool IsPublic()
    {
      return Visible;
    }

    public bool IsPrivate()
    {
      return !Visible;
    }
  }
}
