/*
 * One entry in a room list. Init stores the room info, fills the name, participant count and tag
 * sprites, and enables the button only when IsJoinable accepts the given golf force groups. A
 * click raises OnJoinRoom with the stored room info.
 */
using System.Collections.Generic;
using UnityEngine;
using Eagle.Realtime;

public class RoomListItem : MonoBehaviour
{
    public delegate void JoinRoomEventHandler(RealtimeRoomInfo roomInfo);
    /// <summary>
    /// Starts with an empty handler so a click with no subscribers does not throw.
    /// </summary>
    public event JoinRoomEventHandler OnJoinRoom = delegate(RealtimeRoomInfo r) {};

    [SerializeField]
    private UILabel displayNameLabel;
    [SerializeField]
    private UILabel joinMemberLabel;
    [SerializeField]
    private GameObject golfForceObject;
    [SerializeField]
    private UILabel golfForceLabel;
    [SerializeField]
    private UISprite tagDifficult = null;
    [SerializeField]
    private UISprite tagTime = null;
    
    private RealtimeRoomInfo roomInfo;

    public void Init(RealtimeRoomInfo roomInfo, List<int> searchableGolfForceGroupList)
    {
        this.roomInfo = roomInfo;
        this.displayNameLabel.text = roomInfo.DisplayName;
        // Fills the localized participants format with current and maximum players, e.g. 2 and 4.
        this.joinMemberLabel.text = string.Format(TextManager.GetString("REALTIME_ROOM_PARTICIPANTS"), roomInfo.PlayerCount, roomInfo.MaxPlayers);

        this.gameObject.GetComponent<UIButton>().isEnabled = roomInfo.IsJoinable(searchableGolfForceGroupList);

        // Free-join rooms hide the golf force display; other rooms show their golf force range
        // there.
        if (roomInfo.FreeJoin)
        {
            this.golfForceObject.SetActive(false);
        }
        else
        {
            this.golfForceLabel.text = roomInfo.GolfForceRange;
        }

        this.tagDifficult.spriteName = roomInfo.DifficultSpriteName;
        this.tagTime.spriteName = roomInfo.TimeSpriteName;
    }

    public void OnClick()
    {
        OnJoinRoom(this.roomInfo);
    }
}
