using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Eagle.Realtime;

/// <summary>
/// The lobby's room list: one RoomListItem per room, ordered by RealtimeRoomInfo.OrderedName (waiting
/// rooms first, then by golf-force group, groups below the player's last). Clicking an item raises
/// OnJoinRoom.
/// </summary>
public class RealtimeLobbyRoomListPanel : MonoBehaviour {

	public delegate void JoinRoomEventHandler(RealtimeRoomInfo roomInfo);
	public event JoinRoomEventHandler OnJoinRoom = (r) => {};

	[SerializeField] private RoomListItem roomListItemPrefab;
	[SerializeField] private UIGrid grid;
	[SerializeField] private UIScrollView scrollView;

	private List<RoomListItem> items = new List<RoomListItem>();

	public void Show() {
		gameObject.SetActive(true);
	}

	public void Hide() {
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Replaces the listed items with one per room.
	/// </summary>
	public void UpdateRoomList(List<RealtimeRoomInfo> roomInfoList, List<int> searchableGolfForceGroupList) {
		foreach (RoomListItem item in items) {
			Destroy(item.gameObject);
		}
		items.Clear();

		int playerGolfForceGroup = RealtimeManager.Instance.Player.GolfForceGroup;
		foreach (RealtimeRoomInfo roomInfo in roomInfoList.OrderBy(r => r.OrderedName(playerGolfForceGroup), StringComparer.Ordinal)) {
			RoomListItem item = NGUITools.AddChild(grid.gameObject, roomListItemPrefab.gameObject).GetComponent<RoomListItem>();
			item.Init(roomInfo, searchableGolfForceGroupList);
			item.OnJoinRoom += r => OnJoinRoom(r);
			items.Add(item);
		}
		grid.repositionNow = true;
		scrollView.ResetPosition();
	}
}
