/*
 * Reads lobby-listed rooms and builds the options used to create them. Each getter reads a custom
 * property by its RoomProperty name, relying on CreateRoomOptions having exposed those keys to the
 * lobby. Golf force is bucketed into groups by ascending thresholds. A player searches their own
 * group and the higher ones, plus lower groups when the "RealtimeBattle" feature flag's Extra text
 * parses to an integer. OrderedName yields a sort key for listing rooms by plain string
 * comparison.
 */
using IxreLix.Network;
using ExitGames.Client.Photon;
using System.Collections.Generic;
using System.Linq;

namespace Eagle.Realtime
{
  public class RealtimeRoomInfo
  {
    // photon上に表示されるもの
    public static readonly byte maxPlayers = 4;
    /// <summary>
    /// Each index is a group and its value is the group's minimum golf force, in ascending order.
    /// GetGolfForceGroup relies on that order.
    /// </summary>
    private static readonly List<int> golfForceMinimumList = new List<int>
    { 
      0,      // 初級者
      10000,  // 中級者
      20000,  // 上級者
      30000,  // プロゴルファー
    };
    /// <summary>
    /// A flag Extra of 99 marks free join, and it also lets the search reach every lower group.
    /// </summary>
    private static readonly int freeJoinFlagNum = 99;

    private RoomInfo roomInfo;

    public RealtimeRoomInfo(RoomInfo roomInfo)
    {
      this.roomInfo = roomInfo;
    }

    public string Name { get { return roomInfo.name; } }
    public int PlayerCount { get { return roomInfo.playerCount; } }
    public int MaxPlayers { get { return roomInfo.maxPlayers; } }
    public bool Open { get { return roomInfo.open; } }
    public bool Visible { get { return roomInfo.visible; } }

    // 高確率で上手くいくと思われるゴルフ力
    public string GolfForceRange
    {
      get
      {
        // For example, group 1 yields "10000～19999", while the last group, 3, has no upper bound
        // and yields "30000以上".
        int minimumIndex = (int)roomInfo.customProperties[RoomProperty.GolfForceGroup.ToString()];
        string lower = golfForceMinimumList[minimumIndex].ToString();
        string upper = "以上";
        if (minimumIndex + 1 < golfForceMinimumList.Count)
        {
          upper = "～" + (golfForceMinimumList[minimumIndex + 1] - 1).ToString();
        }
        return string.Format("{0}{1}", lower, upper);
      }
    }

    public bool FreeJoin
    {
      get
      {
        int dummy;
        // True only when the feature flag exists and its Extra parses to exactly 99.
        return GolfForceMinRange(out dummy) && dummy == freeJoinFlagNum;
      }
    }

    public string DifficultSpriteName { get { return (string)roomInfo.customProperties[RoomProperty.TagDifficultGroup.ToString()]; } }
    public string TimeSpriteName { get { return (string)roomInfo.customProperties[RoomProperty.TagTimeGroup.ToString()]; } }

    public string DisplayName
    {
      get { return (string)roomInfo.customProperties[RoomProperty.DisplayName.ToString()]; }
    }

    public RoomState State
    {
      get { return (RoomState)(byte)roomInfo.customProperties[RoomProperty.State.ToString()]; }
    }

    public int GolfForceGroup
    {
      get { return (int)roomInfo.customProperties[RoomProperty.GolfForceGroup.ToString()]; }
    }

    // RoomOptionsの作成
    public static RoomOptions CreateRoomOptions(bool isOpen, bool isVisible, string displayName, RealtimePlayer player, string tagDifficult = "", string tagTime = "")
    {
      RoomOptions roomOptions = new RoomOptions();
      roomOptions.maxPlayers = maxPlayers;
      roomOptions.isOpen = isOpen;
      roomOptions.isVisible = isVisible;

      int golfForceGroup = GetGolfForceGroup(player.GolfForce);
      roomOptions.customRoomProperties = new Hashtable { 
        { RoomProperty.DisplayName.ToString(), displayName },
        { RoomProperty.State.ToString(), RoomState.Waiting },
        { RoomProperty.GolfForceGroup.ToString(), golfForceGroup },
        { RoomProperty.TagDifficultGroup.ToString(), tagDifficult },
        { RoomProperty.TagTimeGroup.ToString(), tagTime },
        { RoomProperty.RealtimeHoleSetCode.ToString(), DefaultRealtimeHoleSetCode() },
        { RoomProperty.CreatorCharacterId.ToString(), player.CharacterId },
      };

      // Only these five keys are visible in lobby RoomInfo, which covers every property read by
      // this class's getters.
      roomOptions.customRoomPropertiesForLobby = new string[]{RoomProperty.DisplayName.ToString(),
                                                              RoomProperty.State.ToString(),
                                                              RoomProperty.GolfForceGroup.ToString(),
                                                              RoomProperty.TagDifficultGroup.ToString(),
                                                              RoomProperty.TagTimeGroup.ToString()};
      return roomOptions;
    }

    private static int DefaultRealtimeHoleSetCode()
    {
      RealtimeHoleSetTable realtimeHoleSetTable = MasterDataManager.Instance.Get<RealtimeHoleSetTable>();
      // Uses the first hole set marked default_set in master data.
      return realtimeHoleSetTable.All().FirstOrDefault(h => h.default_set).code;
    }

    public static int GetGolfForceGroup(int golfForce)
    {
      int ret = 0;

      // Picks the highest index whose minimum is at or below golfForce, so 15000 gives 1 and any
      // value below 10000, including negatives, gives 0.
      for (int i = 0; i < golfForceMinimumList.Count; i++)
      {
        if (golfForce >= golfForceMinimumList[i])
        {
          ret = i;
        }
      }
      return ret;
    }

    // 自分のGolfForceGroupから検索できるLobby内部での値
    // 対象がFreeJoinならば下のIndexの部屋も検索できる
    public static List<int> GetSearchableGolfForceGroupList(int golfForce)
    {
      List<int> searchableList = new List<int>();
      int myIndex = GetGolfForceGroup(golfForce);

      // A player always sees their own group and every higher one. For example, 25000 gives group
      // 2 and the list [2, 3].
      for (int i = myIndex; i < golfForceMinimumList.Count; i++)
      {
        searchableList.Add(i);
      }

      int minRange;
      if (GolfForceMinRange(out minRange))
      {
        // Adds up to minRange lower groups, nearest first. With group 2 and minRange 1, the list
        // becomes [2, 3, 1]; with 99, it becomes [2, 3, 1, 0].
        for (int i = 1; i <= minRange; i++)
        {
          if (myIndex >= i)
          {
            searchableList.Add(myIndex - i);
          }
        }
      }

      return searchableList;
    }

    private static bool GolfForceMinRange(out int minRange)
    {
      FeatureFlagInfo info = EnabledFeatures.Instance.GetFlagInfo("RealtimeBattle");
      if (info == null)
      {
        minRange = 0;
        return false;
      }
      // A missing flag, or Extra that is not an integer, disables the downward range.
      return int.TryParse(info.Extra, out minRange);
    }

    public bool IsWaiting()
    {
      return State == RoomState.Waiting;
    }

    public bool IsPlaying()
    {
      return State == RoomState.Playing;
    }

    public bool IsJoinable(List<int> searchableGolfForceGroupList)
    {
      int golfForceGroup = (int)roomInfo.customProperties[RoomProperty.GolfForceGroup.ToString()];
      // Joinable only while waiting and only if the room's group is among the searchable ones.
      return IsWaiting() && searchableGolfForceGroupList.Contains(golfForceGroup);
    }

    // ソートしてもらう用の名前を作る
    // 単純な文字列のソートでおｋ
    public string OrderedName(int playerGolfForceGroup)
    {
      int stateOrder = IsWaiting() ? 0 : 1;
      int golfForceOrder = GolfForceGroup;
      // Groupが自分より下だったら遠くしたい
      if (GolfForceGroup < playerGolfForceGroup)
      {
        // Groups below the player map to 97–100, after every higher group (0–3). The nearer lower
        // group still sorts first: group 1 gives 99 and group 0 gives 100.
        golfForceOrder = 100 - golfForceOrder;
      }
      // Waiting rooms (0) sort before playing ones (1), and D3 padding keeps string order equal to
      // numeric order. For example, a waiting group-3 room seen by a group-2 player gives
      // "0_003_Name_2".
      return string.Format("{0}_{1:D3}_{2}_{3}", stateOrder, golfForceOrder, Name, playerGolfForceGroup);
    }
  }
}
