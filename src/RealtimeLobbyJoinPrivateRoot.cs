/*
 * Raises a join request with the name and pass label texts when clicked; the empty default handler
 * lets it fire without subscribers.
 */
using UnityEngine;

public class RealtimeLobbyJoinPrivateRoot : MonoBehaviour {

	public delegate void JoinPrivateRoomEventHandler(string name, string pass);
	public event JoinPrivateRoomEventHandler OnJoinPrivateRoom = (n, p) => {};

	[SerializeField] private UILabel nameLabel;
	[SerializeField] private UILabel passLabel;

	public void OnClickJoinPrivateRoom() {
		OnJoinPrivateRoom(nameLabel.text, passLabel.text);
	}
}
