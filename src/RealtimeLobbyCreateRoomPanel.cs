using System.Collections.Generic;
using UnityEngine;
using Eagle.Realtime;

/// <summary>
/// Room creation in the lobby: a room name, a password (both given make a private room) and one
/// difficulty tag and one time tag, chosen from the tag sprites, that the room list shows.
/// </summary>
public class RealtimeLobbyCreateRoomPanel : MonoBehaviour {

	public delegate void CreateRoomEventHandler(string name, string pass);
	public event CreateRoomEventHandler OnCreateRoom = (n, p) => {};
	public delegate void CancelEventHandler();
	public event CancelEventHandler OnCancel = () => {};

	[SerializeField] private UIInput nameInput;
	[SerializeField] private UIInput passInput;
	[SerializeField] private List<UISprite> tagDifficultSprites;
	[SerializeField] private List<UISprite> tagTimeSprites;
	[SerializeField] private List<GameObject> tagDifficultSelectFrames;
	[SerializeField] private List<GameObject> tagTimeSelectFrames;

	private int tagDifficultIndex = 0;
	private int tagTimeIndex = 0;

	/// <summary>
	/// The sprite name of the chosen difficulty tag; empty when the panel has no tags.
	/// </summary>
	public string TagDifficultSprite {
		get { return SpriteName(tagDifficultSprites, tagDifficultIndex); }
	}

	public string TagTimeSprite {
		get { return SpriteName(tagTimeSprites, tagTimeIndex); }
	}

	public void Show() {
		gameObject.SetActive(true);
		ShowSelectFrames(tagDifficultSelectFrames, tagDifficultIndex);
		ShowSelectFrames(tagTimeSelectFrames, tagTimeIndex);
	}

	public void Hide() {
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Tag button i (wired in the panel) chooses tag sprite i.
	/// </summary>
	public void OnSelectTagDifficult(int index) {
		tagDifficultIndex = index;
		ShowSelectFrames(tagDifficultSelectFrames, index);
	}

	public void OnSelectTagTime(int index) {
		tagTimeIndex = index;
		ShowSelectFrames(tagTimeSelectFrames, index);
	}

	/// <summary>
	/// Raises OnCreateRoom with the typed name and password. A public room left without a name is
	/// named after its creator, as public rooms are named after their master client.
	/// </summary>
	public void OnClickCreateRoom() {
		string roomName = nameInput.value;
		string pass = passInput.value;
		if (string.IsNullOrEmpty(roomName) && string.IsNullOrEmpty(pass)) {
			roomName = RealtimeManager.Instance.Player.DefaultRoomName();
		}
		OnCreateRoom(roomName, pass);
	}

	public void OnClickCancel() {
		OnCancel();
	}

	private static string SpriteName(List<UISprite> sprites, int index) {
		if (index < 0 || index >= sprites.Count) {
			return string.Empty;
		}
		return sprites[index].spriteName;
	}

	private static void ShowSelectFrames(List<GameObject> frames, int index) {
		for (int i = 0; i < frames.Count; i++) {
			frames[i].SetActive(i == index);
		}
	}
}
