using System;
using System.Collections.Generic;
using UnityEngine;
using Eagle.UI;
using IxreLix.Network;
using Solleren.IteratorTasks;
using CharacterInfo = IxreLix.Network.CharacterInfo;

/// <summary>
/// Opens one character's profile (the ProfileHUD prefab) on the 2D UI camera, one at a time: the
/// character, its equipment, guild, unlocked holes, trial progress, battle rank log and event log are
/// fetched first, then the HUD is filled. Over the golf course the 3D camera is hidden while it is open.
/// </summary>
public static class ProfileHUDManager
{
	public static readonly string prefabPath = "UIs/ProfileHUD/Profile HUD";

	/// <summary>True from a request to open a profile until the profile HUD is gone.</summary>
	public static bool Open { get; set; }

	private static ProfileHUD profileHUD;

	private class ProfileData
	{
		public CharacterInfo characterInfo;
		public CharacterEquipmentInfo equipmentInfo;
		public GuildInfo guildInfo;
		public List<CharacterHoleInfo> unlockedHoles;
		public List<CharacterTrialStageLogInfo> trialStageLogs;
		public List<ReplayBattleRankLogInfo> battleRankLogs;
		public List<AllEventScoreLogInfo> eventLogs;
	}

	/// <summary>
	/// Shows the character's profile; from a battle (isFromBattleResult) its team button is hidden, so
	/// the profile cannot leave for the guild scene. Ignored while a profile is open.
	/// </summary>
	public static void ShowPanel(int characterId, bool isFromBattleResult)
	{
		if (Open)
		{
			return;
		}
		Open = true;
		ProfileData data = new ProfileData();
		LoadCharacter(characterId, data, () => {
			ProfileHUD hud = CreateHUD(characterId == WebAPIManager.GetInstance().UserInfo.SelectedCharacterId);
			hud.SetIsFromBattleResult(isFromBattleResult);
			hud.SetInfo(data.characterInfo, data.equipmentInfo, data.guildInfo, data.unlockedHoles, data.trialStageLogs, data.battleRankLogs, data.eventLogs);
		});
	}

	/// <summary>Shows only the player's own stamp list. Ignored while a profile is open.</summary>
	public static void ShowStampPanel()
	{
		if (Open)
		{
			return;
		}
		Open = true;
		ProfileHUD hud = CreateHUD(true);
		hud.ShowStampPanelOnly(WebAPIManager.GetInstance().UserInfo.SelectedCharacterId);
	}

	public static void HidePanel()
	{
		if (profileHUD != null)
		{
			UnityEngine.Object.Destroy(profileHUD.gameObject);
		}
		profileHUD = null;
		Open = false;
	}

	private static ProfileHUD CreateHUD(bool isMyself)
	{
		profileHUD = UIBehaviour.LoadChildUIFromPath(UIBehaviour.Find2DUiCamera(false), prefabPath).GetComponent<ProfileHUD>();
		profileHUD.SetIsMyProfile(isMyself);
		profileHUD.AdjustPosition();
		// Show3DCamera is sent back by the HUD when it closes.
		GameObject golfCourseHUD = GameObject.Find("GolfCourseHUD(Clone)");
		if (golfCourseHUD != null)
		{
			golfCourseHUD.SendMessage("Hide3DCamera");
		}
		return profileHUD;
	}

	private static void LoadCharacter(int characterId, ProfileData data, Action next)
	{
		WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;
		Task task = webAPI.Interface.GetCharacterInfoAsync(characterId).OnComplete(t => {
			if (t.IsCompleted)
			{
				data.characterInfo = t.Result.CharacterInfo;
				LoadEquipment(characterId, data, next);
			}
		});
		webAPI.StartTask(task, () => LoadCharacter(characterId, data, next));
	}

	private static void LoadEquipment(int characterId, ProfileData data, Action next)
	{
		WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;
		Task task = webAPI.Interface.ListCharacterEquipmentAsync(characterId).OnComplete(t => {
			if (t.IsCompleted)
			{
				data.equipmentInfo = t.Result.CharacterEquipmentInfo;
				LoadGuild(characterId, data, next);
			}
		});
		webAPI.StartTask(task, () => LoadEquipment(characterId, data, next));
	}

	/// <summary>A character outside any guild gets an empty guild (no name, id 0).</summary>
	private static void LoadGuild(int characterId, ProfileData data, Action next)
	{
		if (data.characterInfo.GuildId == null)
		{
			data.guildInfo = new GuildInfo();
			LoadUnlockedHoles(characterId, data, next);
			return;
		}
		WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;
		Task task = webAPI.Interface.GetGuildInfoAsync(data.characterInfo.GuildId.Value).OnComplete(t => {
			if (t.IsCompleted)
			{
				data.guildInfo = t.Result.GuildInfo ?? new GuildInfo();
				LoadUnlockedHoles(characterId, data, next);
			}
		});
		webAPI.StartTask(task, () => LoadGuild(characterId, data, next));
	}

	private static void LoadUnlockedHoles(int characterId, ProfileData data, Action next)
	{
		WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;
		Task task = webAPI.Interface.UnlockedHoleListAsync(characterId).OnComplete(t => {
			if (t.IsCompleted)
			{
				data.unlockedHoles = t.Result.UnlockedHoles;
				LoadTrialProgress(characterId, data, next);
			}
		});
		webAPI.StartTask(task, () => LoadUnlockedHoles(characterId, data, next));
	}

	private static void LoadTrialProgress(int characterId, ProfileData data, Action next)
	{
		WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;
		Task task = webAPI.Interface.GetCharacterTrialProgressAsync(characterId).OnComplete(t => {
			if (t.IsCompleted)
			{
				data.trialStageLogs = t.Result.Stages;
				LoadBattleRankLogs(characterId, data, next);
			}
		});
		webAPI.StartTask(task, () => LoadTrialProgress(characterId, data, next));
	}

	private static void LoadBattleRankLogs(int characterId, ProfileData data, Action next)
	{
		WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;
		Task task = webAPI.Interface.GetReplayBattleRankLogAsync(characterId).OnComplete(t => {
			if (t.IsCompleted)
			{
				data.battleRankLogs = t.Result.Logs;
				LoadEventLogs(characterId, data, next);
			}
		});
		webAPI.StartTask(task, () => LoadBattleRankLogs(characterId, data, next));
	}

	private static void LoadEventLogs(int characterId, ProfileData data, Action next)
	{
		WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;
		Task task = webAPI.Interface.GetEventLogsAsync(characterId).OnComplete(t => {
			if (t.IsCompleted)
			{
				data.eventLogs = t.Result.Logs;
				next();
			}
		});
		webAPI.StartTask(task, () => LoadEventLogs(characterId, data, next));
	}
}
