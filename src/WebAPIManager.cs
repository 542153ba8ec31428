using IxreLix.Network;
using UnityEngine;

/// <summary>
/// The process-wide session: the logged-in user, the selected character and its equipment, and the WebAPI
/// that reaches the server. Made on first use on an object that survives scene loads.
/// </summary>
public class WebAPIManager : MonoBehaviour
{
	static WebAPIManager instance;

	/// <summary>Replay battles the server holds for this user, as the login reported.</summary>
	public int replayBattleDataCount;

	public WebAPI WebAPI { get; private set; }

	public UserInfo UserInfo { get; set; }

	public CharacterInfo CharacterInfo { get; set; }

	public CharacterEquipmentInfo CharacterEquipmentInfo { get; set; }

	public static WebAPIManager GetInstance()
	{
		if (instance == null)
		{
			GameObject obj = new GameObject("WebAPIManager");
			DontDestroyOnLoad(obj);
			instance = obj.AddComponent<WebAPIManager>();
		}
		return instance;
	}

	void Awake()
	{
		WebAPI = new WebAPI(this);
	}

	/// <summary>True once a login has given a user and a character.</summary>
	public bool IsLoggedIn()
	{
		return UserInfo != null && CharacterInfo != null;
	}
}
