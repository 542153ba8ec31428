using Eagle;
using IxreLix.Network;
using UnityEngine;

/// <summary>
/// タイトルコントローラ: the game's start. Checks the client version, loads the master data, the player
/// parameters and the club distances, logs in with the login id saved on this device (a new user first
/// gets a login id, then a character with a default name), shows who is logged in, reads the character's
/// seen menu badges and goes on to the main menu.
/// </summary>
public class TitleController : MonoBehaviour
{
	/// <summary>The client version the server checks.</summary>
	public const int Version = 1;

	[SerializeField] UILabel userIdLabel;

	[SerializeField] UILabel characterNameLabel;

	void Start()
	{
		// A fresh realtime manager: a connection left from a realtime room is dropped here, and the
		// message queue paused for the scene change runs again.
		Eagle.Realtime.RealtimeManager.Create();
		PhotonNetwork.isMessageQueueRunning = true;
		CheckVersion();
	}

	void CheckVersion()
	{
		WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;
		var task = webAPI.Interface.CheckVersionAsync((int)OS_TYPE.ANDROID, Version).OnComplete(t =>
		{
			if (t.IsCompleted)
			{
				LoadMasterData();
			}
		});
		webAPI.StartTask(task, CheckVersion);
	}

	void LoadMasterData()
	{
		MasterDataManager.Instance.UpdateMasterData(() =>
			PlayerParamMaster.Instance.UpdatePlayerParamMaster(() =>
				ShotDistanceInfoManager.Instance.UpdateShotDistanceInfo(Login)));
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
			// The last course the character may play; holes of later courses are restricted.
			CharacterHoleInfo.lastCourseId = t.Result.LastEnabledCourse;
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

	/// <summary>A user without a character gets one of either gender with a default name, then logs in
	/// again to receive it.</summary>
	void CreateCharacter()
	{
		WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;
		int gender = Random.Range((int)GENDER.MALE, (int)GENDER.FEMALE + 1);
		string name = DefaultCharacterNameTable.GetRandomDefaultCharacterName(gender);
		var task = webAPI.Interface.CreateCharacterAsync(name, gender).OnComplete(t =>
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
		// The character's seen versions of the menu buttons, for their "new" badges.
		NewBadgeManager.Instance.LoadSaveDataFromPrefs();
		SceneSelector.LoadMainMenu();
	}
}
