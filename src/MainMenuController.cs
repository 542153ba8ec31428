/*
 * Runs the main menu scene. Awake builds the avatar carousel and stores a hole-clear check in
 * PlayerPrefs. Start chains server calls through completion callbacks: feature flags first, then
 * the HUD, then the unlocked hole list, and after that the present count, avatars and tutorial
 * setup. Once a set tutorial step is achieved, a chain of popups can follow, each started by the
 * previous one's close callback: daily notice, login bonus, login message, realtime battle
 * announcement, replay battle retirement, Smartict notice, app reward, and then either the team
 * transfer announcement or the challenger encounter. The HUD field stays null until feature flags
 * load, so several callbacks check it first.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using IxreLix.Network;
using UnityEngine;
using Eagle;
using Eagle.UI;
using CharacterInfo = IxreLix.Network.CharacterInfo;

public class MainMenuController : MonoBehaviour {

	public const string AlreadyShowAnnounceTeamTransferNPC = "ALREADY_SHOW_ANNOUNCE_TEAM_TRANSFER_NPC";

	[SerializeField]
	private GameObject mainMenuHudPrefab;

	[SerializeField]
	private GameObject mainMenuAvatarPrefab;

	private MainMenuHUD mainMenuHud;
	private MainMenuAvatarList mainMenuAvatarList;

	WebAPIManager webAPIManager;

	WebAPI webAPI;

	APIInterface api;

	/// <summary>
	/// Seconds waited before each guild member avatar is added, which spaces the loads out.
	/// </summary>
	private static readonly float addAvatarWait = 3.0f;

	/// <summary>
	/// Offset used by CheckShowNotice so that the notice day changes at 19:00 local time instead of
	/// at midnight.
	/// </summary>
	private static readonly TimeSpan checkTimeOffset = new TimeSpan(19, 0, 0);

	int character_id;
	int hole_id;

	void Awake() {
		// チャレンジャー来訪時刻を過ぎていれば、フラグをきる 
		ChallengerEncount.Instance.CheckTimeOut ();

		// Created in Awake so the list already exists when Start's callbacks add avatars to it.
		mainMenuAvatarList = ((GameObject)Instantiate (mainMenuAvatarPrefab)).GetComponent<MainMenuAvatarList> ();
		// Balloons are hidden while the carousel turns. When it stops they are shown again and the
		// mini profile switches to the front avatar.
		mainMenuAvatarList.onRotationStart += OnAvatarListRotationStart;
		mainMenuAvatarList.onRotationFinished += OnAvatarListRotationFinished;

		webAPIManager = WebAPIManager.GetInstance();
		webAPI = webAPIManager.WebAPI;
		var api = webAPI.Interface;
		character_id = webAPIManager.UserInfo.SelectedCharacterId;
		
		// Stores 1 in PlayerPrefs when the returned status is "1" and 0 otherwise, saving at once
		// in either case.
		Solleren.IteratorTasks.Task checkClearHoleTask = api.CheckClearHoleAsync(character_id, 9)
			.OnComplete(t => {
			if (t.Result.Status == "1")
			{
				PlayerPrefs.SetInt("cleared_hole_8", 1);
				PlayerPrefs.Save();					
			}
			else
			{
				PlayerPrefs.SetInt("cleared_hole_8", 0);
				PlayerPrefs.Save();	
			}
		});
		// Unlike the other requests here, no callback is given to StartTask.
		webAPI.StartTask(checkClearHoleTask, null);
	}

	void Start() {
		// The HUD is created only after feature flags load, and its join label starts at 0 until
		// UpdateJoinPersonCount replaces it.
		CheckFeatureFlag(() => {
			mainMenuHud = ((GameObject)Instantiate (mainMenuHudPrefab)).GetComponent<MainMenuHUD> ();
			mainMenuHud.UpdateJoinPersonsLabel (0);
			// Everything below waits until the unlocked hole list is registered, or skipped when
			// logged out.
			CheckUnlockedHoles(() => {
				UpdatePresentCount();
				ShowMainMenuAvatar();
				TutorialManager.Instance.SetUpTutorial(() => {
					// FSM variables are pushed only when a tutorial FSM exists, but the cover is
					// attached to the HUD's 2D camera either way.
					if (TutorialManager.Instance.Fsm != null)
						mainMenuHud.SetFsmVariables();
					TutorialManager.Instance.AttachCover(mainMenuHud.ui2dCamera.transform);

					TutorialManager.Instance.SendEvent("MAIN MENU TUTORIAL START", false);

					// The join count and the notice chain start only once the GuideToTheHole3 step
					// is achieved; otherwise only the loading screen closes.
					if (TutorialManager.Instance.IsTutorialAchieved(TutorialStepID.GuideToTheHole3)) {
						UpdateJoinPersonCount();
						CheckShowNotice();
					}

					SceneSelector.CloseNowLoading();
				});
				CheckLeaderBoardAndAchievements();
			});
		});
	}

	/// <summary>
	/// Removes the handlers added in ShowEncountDialog and ConfirmAppReward so these events no
	/// longer reach a destroyed controller.
	/// </summary>
	void OnDestroy() {
		ChallengerEncount.Instance.onReserve -= ShowEncountButton;
		AppRewardManager.onApplyReward -= UpdatePresentCount;
	}

	/// <summary>
	/// Calls next only when the feature task completes. The callback handed to StartTask re-enters
	/// this method with the same next, so a retry rebuilds the request.
	/// </summary>
	void CheckFeatureFlag(Action next) {
		var webAPIManager = WebAPIManager.GetInstance();
		var webAPI = webAPIManager.WebAPI;
		var t = EnabledFeatures.Instance.GetEnabledFeatures().OnComplete(features => {
			if (features.IsCompleted) {
				next();
			}
		});
		webAPI.StartTask(t, () => CheckFeatureFlag(next));
	}

	/// <summary>
	/// Skips the update when the Google Play service is absent or already reports its leaderboard
	/// as updated.
	/// </summary>
	void CheckLeaderBoardAndAchievements() {
		if ((GooglePlayGameServices.Instance == null) || GooglePlayGameServices.Instance.LeaderBoardUpdated) return;

		GooglePlayGameServices.UpdateAll();
	}


	void CheckUnlockedHoles(Action next) {
		var webAPIManager = WebAPIManager.GetInstance();
		// When not logged in, the hole list is not fetched and next is called straight away, so
		// the rest of Start (HUD content, avatars, tutorial, closing the loading screen) still runs.
		if (!webAPIManager.IsLoggedIn()) {
			Debug.Log ("[MAIN] User is not logged in, all holes will be unlocked");
			next();
			return;
		}

		var webAPI = webAPIManager.WebAPI;
		var api = webAPI.Interface;
		var characterId = webAPIManager.UserInfo.SelectedCharacterId;
		// On success the list is registered in SharedObjectManager under
		// Hole.sharedKeyUnlockHoleList, and only then does next run.
		var t = api.UnlockedHoleListAsync (characterId).OnComplete(
			t1 => {
				if (t1.IsCompleted) {
					SharedObjectManager.Register (Hole.sharedKeyUnlockHoleList, t1.Result.UnlockedHoles);
					next();
				}
			});
		webAPI.StartTask (t, () => CheckUnlockedHoles (next));
	}

	/// <summary>
	/// Retires unfinished replay battles on the server and swaps in the returned CharacterInfo. The
	/// previous info is kept so the retire dialog can show before and after. When ResetRankFlag is
	/// set, the rank reset scenario plays instead. Both paths end in ShowSmartict, the second one
	/// after TrialStageScenario's main menu event.
	/// </summary>
	void CheckUnfinishedReplayBattle () {

		var webAPIManager = WebAPIManager.GetInstance();
		var webAPI = webAPIManager.WebAPI;
		var api = webAPI.Interface;
		var characterId = webAPIManager.UserInfo.SelectedCharacterId;
		var t = api.RetireAllUnfinishedReplayBattleAsync(characterId).OnComplete(
			t1 => {
				if (t1.IsCompleted) {
					var lastBattleResult = webAPIManager.CharacterInfo;
					webAPIManager.CharacterInfo = t1.Result.CharacterInfo;
					webAPIManager.CharacterInfo.SaveLastRankPoints();
					if (t1.Result.CharacterInfo.ResetRankFlag) {
						Scenario.Play("ResetRankAnnouncement", ShowSmartict);
					} else {
						Action next = () => TrialStageScenario.MainMenuEvent (ShowSmartict);
						mainMenuHud.OpenRetireReplayBattle(lastBattleResult, t1.Result.CharacterInfo, next);
					}
				}
			});
		webAPI.StartTask (t, CheckUnfinishedReplayBattle);
	}

	/// <summary>
	/// The login bonus is queued after the notice only when no tutorial FSM is running. With an FSM
	/// the chain ends here.
	/// </summary>
	void CheckShowNotice() {
		Action onLoginNoticeClose = null;
		if (TutorialManager.Instance.Fsm == null) {
			onLoginNoticeClose = ShowLoginBonus;
		}

		// While no LOGIN_NOTICE entry is registered, the notice shows and the entry is set, so
		// later visits fall through to the time check.
		if (SharedObjectManager.Get ("LOGIN_NOTICE") == null) {
			SharedObjectManager.Register ("LOGIN_NOTICE", 1);
			ShowNotice (onLoginNoticeClose);
			return;
		}

		var lastTime = PlayerPrefsManager.GetDateTime<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.NoticeShowLastTime);

		// A default DateTime means no time was stored yet, so the notice shows.
		if (lastTime.CompareTo(default(DateTime)) == 0) {
			ShowNotice(onLoginNoticeClose);
			return;
		}
		// Both times are moved back 19 hours before taking the date. Example: last shown at 18:00
		// and now 20:00 on the same day gives shifted dates one day apart, so the notice shows.
		// Now 18:30 gives the same shifted date, so only the callback runs.
		var elapsed = (DateTime.Now - checkTimeOffset).Date - (lastTime - checkTimeOffset).Date;
		if (elapsed.Days > 0) {
			ShowNotice(onLoginNoticeClose);
		} else {
			if (onLoginNoticeClose != null) {
				onLoginNoticeClose ();
			}
		}
	}

	void ShowNotice(Action onNoticeClose) {
		// The time is stored before opening, so returning to the menu within the same notice day
		// skips it.
		PlayerPrefsManager.SetDateTime<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.NoticeShowLastTime, DateTime.Now);
		mainMenuHud.OpenNotice (onNoticeClose);
	}
	/// <summary>
	/// When the admin notice flag is newer than the stored one, shows the Smartict notice and goes on
	/// to the app reward prompt once it is closed; otherwise goes on at once.
	/// </summary>
	void ShowSmartict() {
		if (ShouldShowSmartict()) {
			SmartictDialog.ShouldShowSmartict = true;
			SmartictDialog.CheckFlagAndShowDialog(ConfirmAppReward, true);
			return;
		}
		ConfirmAppReward();
	}

	/// <summary>
	/// Returns true once per new flag value. When Extra, parsed as an int, exceeds the stored
	/// value, the stored value is raised to it. Example: stored 2 and Extra "3" store 3 and return
	/// true; the next call compares 3 with 3 and returns false. Because the check writes, a second
	/// call in the same pass returns false.
	/// </summary>
	bool ShouldShowSmartict() {
		var info = EnabledFeatures.Instance.GetFlagInfo ("SmartictAdminNotice");
		if (info == null || string.IsNullOrEmpty (info.Extra)) return false;
		var extra = int.Parse (info.Extra);
		if (PlayerPrefsManager.GetInt<PlayerPrefsManager.UserKey>(PlayerPrefsManager.UserKey.SmartictAdminNotice) < extra) {
			PlayerPrefsManager.SetInt<PlayerPrefsManager.UserKey>(PlayerPrefsManager.UserKey.SmartictAdminNotice, extra);
			return true;
		}
		return false;
	}

	void CheckChallengerEncount() {
		ChallengerEncount.Instance.CheckEncount(ChallengerEncount.EncountCheckType.Home, ShowEncountDialog);
		// The button shows whenever a challenger is already reserved.
		mainMenuHud.ShowEncountButton(ChallengerEncount.Instance.IsReserve());
	}

	void ShowEncountDialog() {
		// Subscribing here makes the HUD button appear when onReserve fires after the dialog.
		if (mainMenuHud == null || ChallengerEncount.Instance.IsReserve()) return;
		ChallengerEncount.Instance.ShowEncountDialog();
		ChallengerEncount.Instance.onReserve += ShowEncountButton;
	}

	void ShowEncountButton() {
		if (mainMenuHud == null) return;
		mainMenuHud.ShowEncountButton(true);
	}

	void ShowLoginBonus() {
		// After the login message the guild mini chat opens, and the realtime battle announcement
		// follows. Present count changes from the bonus are added to the HUD box.
		Action onLoginMessageClose = () => {
			FindObjectOfType<GuildChatUI>().ShowMiniChatMessageWindow();
			LoginMessage.Show(ShowAnnounceRealtimeBattle);
		};
		Action<int> onPresentCountChanged = count => {
			mainMenuHud.AddPresentBoxCount(count);
		};

		LoginBonus.ShowLoginBonus(onLoginMessageClose, onPresentCountChanged);
	}

	private bool ShouldShowAnnounceRealtimeBattle() {
		// Flag情報からVerを引き、端末のVerと比較し、新しいときだけ表示する
		// 一回表示したら表示しなくていいように、端末のVerには今表示した際のVerを入れる
		var flagVer = 0;
		// The flag version is always written back. Example: flag "5" and stored 4 return true and
		// store 5. A missing flag or unparsable Extra leaves flagVer at 0, since TryParse sets 0
		// on failure, and 0 is stored.
		var info = EnabledFeatures.Instance.GetFlagInfo ("AnnounceRealtimeBattle");
		if (info != null) {
			int.TryParse (info.Extra, out flagVer);
		}

		var userVer = PlayerPrefsManager.GetInt<PlayerPrefsManager.UserKey>(PlayerPrefsManager.UserKey.RealtimeMainMenuScenario);
		var ret = flagVer > userVer;
		PlayerPrefsManager.SetInt<PlayerPrefsManager.UserKey>(PlayerPrefsManager.UserKey.RealtimeMainMenuScenario, flagVer);

		return ret;
	}

	private void ShowAnnounceRealtimeBattle() {
		// Either way CheckUnfinishedReplayBattle runs next, after the scenario when one plays.
		if (ShouldShowAnnounceRealtimeBattle()) {
			Scenario.Play("AnnounceRealtimeBattle", CheckUnfinishedReplayBattle);
		} else {
			CheckUnfinishedReplayBattle();
		}
	}

	private void ShowAnnounceTeamTransfer() {
		// 表示したらNextTimeFlagをつける
		SharedObjectManager.Register (AlreadyShowAnnounceTeamTransferNPC, true);
		Scenario.Play("AnnounceTeamTransfer", null);
	}

	private bool ShouldShowAnnounceTeamTransfer() {
		// 所属しているチームが墓場チームで、NextTimeFlagがない場合だけ
		return WebAPIManager.GetInstance ().CharacterInfo.BelongToGraveGuild 
			&& SharedObjectManager.Get(AlreadyShowAnnounceTeamTransferNPC) == null;
	}

	void ConfirmAppReward() {
		if (mainMenuHud == null) return;
		// When a reward is confirmed, the chain stops here and UpdatePresentCount waits for it to
		// apply. Otherwise the team transfer announcement, or else the challenger check, follows.
		if (AppRewardManager.Confirm()) {
			AppRewardManager.onApplyReward += UpdatePresentCount;
		} else {
			if (ShouldShowAnnounceTeamTransfer()) {
				ShowAnnounceTeamTransfer();
			} else {
				CheckChallengerEncount();
			}
		}
	}
		
	void UpdatePresentCount() {
		// Clears the HUD count to 0 before the request. On success AllPresentCount is written into
		// the shared CharacterInfo and shown.
		mainMenuHud.UpdatePresentBoxInfo(0);

		var webAPIManager = WebAPIManager.GetInstance();
		var webAPI = webAPIManager.WebAPI;
		var api = webAPI.Interface;
		var characterId = webAPIManager.UserInfo.SelectedCharacterId;

		Task t = api.ListPresentItemsAsync (characterId, 1).OnComplete (t1 => {
			if (t1.IsCompleted) {
				webAPIManager.CharacterInfo.PresentItemCount = t1.Result.AllPresentCount;
				mainMenuHud.UpdatePresentBoxInfo (WebAPIManager.GetInstance().CharacterInfo.PresentItemCount);
			}
		});
		webAPI.StartTask (t, () => UpdatePresentCount());
	}

	void UpdateJoinPersonCount() {
		var webAPIManager = WebAPIManager.GetInstance();
		var c = webAPIManager.CharacterInfo;
		// Only guild admins get the pending request count. A null ApplyList leaves the label as it
		// is.
		if (!c.IsGuildAdmin()) return;

		var webAPI = webAPIManager.WebAPI;
		var api = webAPI.Interface;

		Task t = api.ListGuildRequestsAsync (c.GuildId.Value, c.Id).OnComplete(t1 => {
			if (t1.IsCompleted && (t1.Result.ApplyList != null)) {
				mainMenuHud.UpdateJoinPersonsLabel(t1.Result.ApplyList.Count);
			}
		});
		webAPI.StartTask(t, UpdateJoinPersonCount);
	}			
		
	/// <summary>
	/// Adds the player's own avatar first, then fetches guild members when in a guild. gameObject
	/// is captured so the callback skips the coroutine after destruction, because Unity's
	/// overloaded null check treats destroyed objects as null.
	/// </summary>
	void ShowMainMenuAvatar() {
		var webAPIManager = WebAPIManager.GetInstance();
		AddAvatarToList(webAPIManager.CharacterInfo, webAPIManager.CharacterEquipmentInfo);

		var guildId = webAPIManager.CharacterInfo.GuildId;

		if (guildId == null) {
			return;
		}

		var webAPI = webAPIManager.WebAPI;
		var api = webAPI.Interface;

		var go = gameObject;

		var t = api.ListGuildMembersAsync (guildId.Value).OnComplete (t1 => {
			if (t1.IsCompleted && (go != null)) {
				StartCoroutine(ShowGuildMembersAvatar (t1.Result.GuildMembers));
			}
		});
		webAPI.StartTask (t, ShowMainMenuAvatar, false, false);
	}

	void AddAvatarToList(CharacterInfo character, CharacterEquipmentInfo equipment) {
		MainMenuAvatar mainMenuAvatar = mainMenuAvatarList.AddAvatar (character, equipment);

		mainMenuHud.Balloons.AddBalloon (mainMenuAvatar.gameObject,
			mainMenuHud.ui2dCamera.GetComponent<Camera> (), mainMenuAvatarList.UsingCamera, character, equipment);

		if (mainMenuAvatar == null) {
			return;
		}
		mainMenuAvatar.onClickAvatar += OnClickAvatar;
	}

	/// <summary>
	/// Adds members one at a time, highest total rank points first. The comparison is y minus x: x
	/// 100 and y 300 give 200, so y sorts first. The player is skipped because that avatar is
	/// already added, and the loop stops when the list is full. Each add waits 3 seconds, then
	/// polls every frame until the avatar is returned and its model is generated.
	/// </summary>
	System.Collections.IEnumerator ShowGuildMembersAvatar (List<CharacterInfo> members) {

		int playerCharacterId = WebAPIManager.GetInstance().CharacterInfo.Id;
		members.Sort(
			(CharacterInfo x, CharacterInfo y) => {
				return (y.GetTotalRankPoints() - x.GetTotalRankPoints());
			}
		);

		foreach (CharacterInfo character in members) {

			if (mainMenuAvatarList.IsFull) {
				break;
			}

			if (character.Id == playerCharacterId) {
				continue;
			}

			yield return new WaitForSeconds (addAvatarWait);

			MainMenuAvatar addAvatar = null;
			AddMemberAvatar (character, (avatar) => addAvatar = avatar);
			while (addAvatar == null || !addAvatar.Model.IsAvatarGenerated) {
				yield return null;
			}
		}
		UpdateAvatarRotateEnable ();
	}

	/// <summary>
	/// Loads the member's equipment, then adds the avatar and balloon. onComplete hands the avatar
	/// to the polling coroutine. Nothing is added once the HUD or the avatar list is gone.
	/// </summary>
	void AddMemberAvatar(CharacterInfo character, Action<MainMenuAvatar> onComplete) {
		var webAPI = WebAPIManager.GetInstance().WebAPI;
		var api = webAPI.Interface;

		var task = api.ListCharacterEquipmentAsync(character.Id).OnComplete(t => {
			if (t.IsCompleted && (mainMenuHud != null) && (mainMenuAvatarList != null)) {
				MainMenuAvatar mainMenuAvatar = mainMenuAvatarList.AddAvatar(character, t.Result.CharacterEquipmentInfo);
				if(mainMenuAvatar != null) {
					mainMenuAvatar.onClickAvatar += OnClickAvatar;
				}
				mainMenuHud.Balloons.AddBalloon(mainMenuAvatar.gameObject,
					mainMenuHud.ui2dCamera.GetComponent<Camera>(), mainMenuAvatarList.UsingCamera, character, t.Result.CharacterEquipmentInfo);

				if (onComplete != null) {
					onComplete(mainMenuAvatar);
				}
			}
		});
		webAPI.StartTask(task, () => AddMemberAvatar(character, onComplete), false, false);
	}

	void UpdateAvatarRotateEnable() {
		// Rotation and its arrow are enabled only with two or more avatars.
		bool enable = mainMenuAvatarList.AvatarCount > 1;
		mainMenuAvatarList.IsRotateEnable = enable;
		mainMenuHud.ShowAvatarRotationArrow(enable);
	}

	void OnClickAvatar(MainMenuAvatar avatar) {
		// Clicks are ignored while the carousel turns. The profile toggled is the front avatar's,
		// whichever avatar was clicked.
		if (mainMenuAvatarList.IsRotating) {
			return;
		}
		mainMenuHud.ToggleMiniProfileWindow(mainMenuAvatarList.FirstAvatar);
	}

	void OnAvatarListRotationStart() {
		mainMenuHud.Balloons.Hide();
	}

	void OnAvatarListRotationFinished() {
		mainMenuHud.Balloons.Show();
		mainMenuHud.UpdateMiniProfileInfo(mainMenuAvatarList.FirstAvatar);
	}
}
