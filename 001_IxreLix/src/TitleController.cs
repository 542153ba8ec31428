using IxreLix.Network;
using UnityEngine;

/// <summary>
/// タイトルコントローラ: the game's start. Checks the client version, logs in with the login id saved on
/// this device (a new user first gets a login id, then a character), and shows who is logged in.
/// </summary>
public class TitleController : MonoBehaviour
{
	/// <summary>The client version the server checks.</summary>
	public const int Version = 1;

	/// <summary>The name a new user's first character starts with.</summary>
	public const string FirstCharacterName = "Player";

	[SerializeField] UILabel userIdLabel;

	[SerializeField] UILabel characterNameLabel;

	void Start()
	{
		CheckVersion();
	}

	void CheckVersion()
	{
		WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;
		var task = webAPI.Interface.CheckVersionAsync((int)OS_TYPE.ANDROID, Version).OnComplete(t =>
		{
			if (t.IsCompleted)
			{
				Login();
			}
		});
		webAPI.StartTask(task, CheckVersion);
	}

	void Login()
	{
		string loginId = PlayerPrefsManager.GetString(PlayerPrefsManager.AppKey.LoginId);
		if (string.IsNullOrEmpty(loginId))
		{
			RegisterUser();
			return;
		}
		WebAPIManager manager = WebAPIManager.GetInstance();
		WebAPI webAPI = manager.WebAPI;
		var task = webAPI.Interface.LoginLoginAsync(loginId, Version.ToString(), null, SystemInfo.deviceModel).OnComplete(t =>
		{
			if (!t.IsCompleted)
			{
				return;
			}
			// Every later call carries the session token.
			webAPI.Interface.AddCommonParameter("token", t.Result.Token);
			manager.UserInfo = t.Result.UserInfo;
			manager.CharacterInfo = t.Result.CharacterInfo;
			manager.CharacterEquipmentInfo = t.Result.CharacterEquipmentInfo;
			manager.replayBattleDataCount = t.Result.ReplayBattleDataCount;
			if (manager.CharacterInfo == null)
			{
				CreateCharacter();
			}
			else
			{
				LoggedIn();
			}
		});
		webAPI.StartTask(task, Login);
	}

	/// <summary>A new user: the server gives this device a login id, which is saved for later starts.</summary>
	void RegisterUser()
	{
		WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;
		var task = webAPI.Interface.GameLoginAsync(SystemInfo.deviceUniqueIdentifier, string.Empty).OnComplete(t =>
		{
			if (t.IsCompleted)
			{
				PlayerPrefsManager.SetString(PlayerPrefsManager.AppKey.LoginId, t.Result.LoginId);
				Login();
			}
		});
		webAPI.StartTask(task, RegisterUser);
	}

	/// <summary>A user without a character gets one, then logs in again to receive it.</summary>
	void CreateCharacter()
	{
		WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;
		var task = webAPI.Interface.CreateCharacterAsync(FirstCharacterName, (int)GENDER.MALE).OnComplete(t =>
		{
			if (t.IsCompleted)
			{
				Login();
			}
		});
		webAPI.StartTask(task, CreateCharacter);
	}

	void LoggedIn()
	{
		WebAPIManager manager = WebAPIManager.GetInstance();
		userIdLabel.text = "ID " + manager.UserInfo.Id;
		characterNameLabel.text = manager.CharacterInfo.Name;
		Debug.Log("[Title] logged in as user " + manager.UserInfo.Id + ", character " + manager.CharacterInfo.Id + " " + manager.CharacterInfo.Name + "; the main menu needs the master data, which is not loaded yet");
	}
}
