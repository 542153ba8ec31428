/*
 * Presents a PhotonPlayer's custom properties as typed values, each keyed by a PlayerProperty. The
 * parameterless constructor wraps the local player and rebinds it whenever the manager raises
 * onJoinedLobby; the other wraps any given player. InitPlayerProperties sets identity and zeroed
 * scores on lobby join, PrepareEnterRoom stamps the entry time and resets scores, and the per-hole
 * and total update methods write results back. Getters cast the raw property values, so each must
 * have been stored with the matching type.
 */
using Solleren;
using IxreLix;
using IxreLix.Network;
using Eagle.Realtime;
using LitJson;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
 
public class RealtimePlayer
{
  /// <summary>
  /// Replaced by ResetCurrentPlayer for the local-player wrapper.
  /// </summary>
  PhotonPlayer photonPlayer;

  public RealtimePlayer(PhotonPlayer photonPlayer)
  {
    this.photonPlayer = photonPlayer;
  }

  /// <summary>
  /// Needs RealtimeManager.Instance set; this class never removes the subscription.
  /// </summary>
  public RealtimePlayer()
  {
    this.ResetCurrentPlayer();
    RealtimeManager.Instance.onJoinedLobby += this.ResetCurrentPlayer;
  }

  public int PlayerId
  {
    get
    {
      return photonPlayer.ID;
    }
  }

  public string Name
  {
    get
    {
      return this.photonPlayer.name;
    }
  }

  public int UserId
  {
    get
    {
      return (int)this.photonPlayer.GetProperty(PlayerProperty.UserId);
    }
  }

  public int CharacterId
  {
    get
    {
      return (int)this.photonPlayer.GetProperty(PlayerProperty.CharacterId);
    }
  }

  public GENDER Gender
  {
    get
    {
      // Stored as an int and converted back to GENDER.
      return (GENDER)(int)this.photonPlayer.GetProperty(PlayerProperty.Gender);
    }
  }

  public CharacterEquipmentInfo EquipmentInfo
  {
    get
    {
      // Stored as the string from info.ToString() in InitPlayerProperties and parsed again on each
      // read.
      var str = (string)this.photonPlayer.GetProperty(PlayerProperty.EquipmentInfo);
      return CharacterEquipmentInfo.Parse(str);
    }
  }

  public int StrokeCount
  {
    get
    {
      return (int)this.photonPlayer.GetProperty(PlayerProperty.StrokeCount);
    }
    set
    {
      this.photonPlayer.SetProperty(PlayerProperty.StrokeCount, value);
    }
  }

  public int Score
  {
    get
    {
      return (int)this.photonPlayer.GetProperty(PlayerProperty.Score);
    }
    set
    {
      this.photonPlayer.SetProperty(PlayerProperty.Score, value);
    }
  }

  public int PlayPoints
  {
    get
    {
      return (int)this.photonPlayer.GetProperty(PlayerProperty.PlayPoints);
    }
    set
    {
      this.photonPlayer.SetProperty(PlayerProperty.PlayPoints, value);
    }
  }

  public int Rank
  {
    get
    {
      return (int)this.photonPlayer.GetProperty(PlayerProperty.Rank);
    }
    set
    {
      this.photonPlayer.SetProperty(PlayerProperty.Rank, value);
    }
  }


  public List<string> Rewards
  {
    get
    {
      // A fresh list is built on each read, so editing it does not change the property; assign the
      // setter instead.
      List<string> result = new List<string>();
      var str = (string)this.photonPlayer.GetProperty(PlayerProperty.Rewards);
      // The empty string written by a reset gives an empty list; otherwise the JSON array's
      // strings are copied in order.
      if (!string.IsNullOrEmpty(str))
      {
        var rewards = LitJson.JsonMapper.ToObject(str);
        foreach (JsonData reward in rewards)
        {
          result.Add((string)reward);
        }
      }
      return result;
    }
    set
    {
      string jsonText = LitJson.JsonMapper.ToJson(value);
      this.photonPlayer.SetProperty(PlayerProperty.Rewards, jsonText);
    }
  }

  public PlayerState State
  {
    get
    {
      return this.photonPlayer.GetPlayerStateProperty();
    }
    set
    {
      this.photonPlayer.SetPlayerStateProperty(value);
    }
  }

  public int GolfForce
  {
    get
    {
      return (int)this.photonPlayer.GetProperty(PlayerProperty.GolfForce);
    }
    set
    {
      this.photonPlayer.SetProperty(PlayerProperty.GolfForce, value);
    }
  }

  public int GolfForceGroup
  {
    get
    {
      return RealtimeRoomInfo.GetGolfForceGroup(this.GolfForce);
    }
  }

  public double EnterRoomTime
  {
    get
    {
      return (double)this.photonPlayer.GetProperty(PlayerProperty.EnterRoomTime);
    }
    // Set only by PrepareEnterRoom, from PhotonNetwork.time.
    private set
    {
      this.photonPlayer.SetProperty(PlayerProperty.EnterRoomTime, value);
    }
  }

  public List<int> StrokeCountList
  {
    get
    {
      return this.photonPlayer.GetIntList(PlayerProperty.StrokeCountList, 9);
    }
  }

  public List<int> ScoreList
  {
    get
    {
      return this.photonPlayer.GetIntList(PlayerProperty.ScoreList, 9);
    }
  }

  public List<int> PlayPointsList
  {
    get
    {
      return this.photonPlayer.GetIntList(PlayerProperty.PlayPointsList, 9);
    }
  }

  public List<int> GimmickCodes
  {
    get
    {
      return this.photonPlayer.GetIntList(PlayerProperty.GimmickCodes, 0);
    }
    set
    {
      // Stored as an int array.
      this.photonPlayer.SetProperty(PlayerProperty.GimmickCodes, value.ToArray());
    }
  }

  /// <summary>
  /// Index 2, for example, overwrites the third entry of each list. All three lists are sent back
  /// in one SetProperty call, and the index must fit their size.
  /// </summary>
  public void UpdateCurrentHoleScores(Scorerer scorerer, int index)
  {
    var scores = this.ScoreList;
    var strokes = this.StrokeCountList;
    var playPoints = this.PlayPointsList;
    scores[index] = scorerer.Score;
    strokes[index] = scorerer.StrokeCount;
    playPoints[index] = scorerer.PlayPoints;
    this.photonPlayer.SetProperty(new Dictionary<PlayerProperty, object>()
    {
      { PlayerProperty.ScoreList, scores.ToArray() },
      { PlayerProperty.StrokeCountList, strokes.ToArray() },
      { PlayerProperty.PlayPointsList, playPoints.ToArray() }
    });
  }

  public void UpdateTotalScores(Scorerer scorerer, CharacterHoleInfo characterHoleInfo)
  {
    // Each total is the current hole value plus the stored total, for example 4 strokes plus
    // TotalStrokeCount 30 gives 34.
    this.photonPlayer.SetProperty(new Dictionary<PlayerProperty, object>()
    {
      { PlayerProperty.StrokeCount, scorerer.StrokeCount + characterHoleInfo.TotalStrokeCount },
      { PlayerProperty.Score,  scorerer.Score + characterHoleInfo.PlayerTotalScore },
      { PlayerProperty.PlayPoints, scorerer.PlayPoints + characterHoleInfo.TotalPlayPoints }
    });
  }

  public void PrepareEnterRoom()
  {
    // The time is set before the reset, which leaves EnterRoomTime untouched.
    this.EnterRoomTime = PhotonNetwork.time;
    this.ResetPlayerProperties();
  }

	public bool IsMasterClient
	{
		get
		{
			return this.photonPlayer.isMasterClient;
		}
	}

	public bool IsMe
	{
		get
		{
			return this.photonPlayer.isLocal;
		}
	}

  void ResetCurrentPlayer()
  {
    // Rebinds to whatever PhotonNetwork.player is at the moment of the call.
    this.photonPlayer = PhotonNetwork.player;
  }

  /// <summary>
  /// GolfForce is computed from the equipment via the calculator. Identity keys are added to the
  /// resettable set so that one SetProperty call sends everything.
  /// </summary>
  public void InitPlayerProperties()
  {
    var webAPI = WebAPIManager.GetInstance();
    var info = webAPI.CharacterEquipmentInfo;
    var calculator = new EquipmentAttributeCalculator();
    calculator.UpdateAttributes(info);
    PhotonNetwork.playerName = webAPI.CharacterInfo.Name;
    var props = RealtimePlayer.CreateResettablePlayerProperties();
    props.Add(PlayerProperty.UserId, webAPI.UserInfo.Id);
    props.Add(PlayerProperty.EquipmentInfo, info.ToString());
    props.Add(PlayerProperty.Gender, webAPI.CharacterInfo.Gender);
    props.Add(PlayerProperty.CharacterId, webAPI.CharacterInfo.Id);
    props.Add(PlayerProperty.GolfForce, calculator.TotalParam);
    this.photonPlayer.SetProperty(props);
  }

  public void ResetPlayerProperties()
  {
    this.photonPlayer.SetProperty(RealtimePlayer.CreateResettablePlayerProperties());
  }

  /// <summary>
  /// A new dictionary each call, so callers can add keys to it. State, entry time and the per-hole
  /// lists are not reset.
  /// </summary>
  public static Dictionary<PlayerProperty, object> CreateResettablePlayerProperties()
  {
    return new Dictionary<PlayerProperty, object>()
    {
      { PlayerProperty.StrokeCount, 0 },
      { PlayerProperty.Score, 0 },
      { PlayerProperty.PlayPoints, 0 },
      { PlayerProperty.Rewards, string.Empty },
      { PlayerProperty.Rank, 0 },
      { PlayerProperty.GimmickCodes, new int[0] }
    };
  }

  public void CupIn()
  {
    // The state is stored as the enum name, and gimmick codes are cleared.
    var props = new Dictionary<PlayerProperty, object>()
    {
      { PlayerProperty.PlayerState, PlayerState.CupIn.ToString() },
      { PlayerProperty.GimmickCodes, new int[0] }
    };
    this.photonPlayer.SetProperty(props);
  }

  public void CloseConnection()
  {
    PhotonNetwork.CloseConnection(photonPlayer);
  }

  public bool HasResult()
  {
    // Rank resets to 0, so any positive rank counts as a result.
    return Rank > 0;
  }

  public bool IsHoleOut()
  {
    // Both CupIn and NextHole count as holed out.
    return State == PlayerState.CupIn ||
      State == PlayerState.NextHole;
  }

  public string DefaultRoomName()
  {
    return string.Format(TextManager.GetString("REALTIME_PUBLIC_ROOM_NAME_FORMAT"), this.Name);
  }
}
