using UnityEngine;

/// <summary>
/// The game's saved preferences, named by key enums; every change is saved at once.
/// </summary>
public static class PlayerPrefsManager
{
	/// <summary>Values of the app on this device.</summary>
	public enum AppKey
	{
		LoginId,
		SkillCutInDisabled,
	}

	/// <summary>Values of one character, kept apart per character id (the selected character's).</summary>
	public enum CharacterKey
	{
		NoticeShowLastTime,
		NewBadgeDataList,
		LastChatTime,
		LastChatMessageTimestamp,
		LastMiniChatMessageId,
		LastMiniChatMessageTimestamp,
		LastMiniChatMessageCoolTimestamp,
		RarestItemRarity,
		LastRank,
		LastRankPoints,
		ChallengerEncountTime,
		NightmareStageCode,
		NightmareHoleNumber,
		NightmareGreenType,
		NightmareWindAngle,
		NightmareWindVelocity,
		NightmareHoleRecords,
		NightmareShotRecords,
	}

	/// <summary>Values of the logged-in user, kept apart per user id.</summary>
	public enum UserKey
	{
		SmartictAdminNotice,
		RealtimeMainMenuScenario,
		RealtimeExplainScenario,
		BoxGachaExplainDialog,
	}

	/// <summary>"Done" once the achievement of that name has been reported.</summary>
	public enum Achievements
	{
		FinishTutorial,
		ScoreBirdie,
		ScoreEagle,
		ScoreAlbatross,
		ScoreCondor,
		ScoreHoleInOne,
		UnlockLakeForest,
		UnlockDesert,
		UnlockSnowWindMountain,
		UnlockDolphineMarine,
		UnlockSugarEden,
		UnlockSkyRuin,
		ScarletCanyon,
		MiyabitsuIsland,
		LakeForestHardMode,
		DesertHardMode,
		SnowWindMountainHardMode,
		DolphinMarineResortHardMode,
		SweetSugarEdenHardMode,
		ScarletCanyonHardMode,
		MiyabitsuIslandHardMode,
		ReachLevel5,
		ReachLevel10,
		ReachLevel20,
		ReachLevel30,
		ReachLevel40,
		ReachLevel50,
		WinMultiPlayerMatch,
		Win10MultiPlayerMatch,
		Win15MultiPlayerMatch,
		Win25MultiPlayerMatch,
		Win50MultiPlayerMatch,
		Win100MultiPlayerMatch,
		MedalCount5,
		MedalCount20,
		MedalCount35,
		MedalCount50,
		JoinAGuild,
		ChangeEquippedOutfits,
		UseFusion,
		UseTheLotto,
	}

	public static string GetString(AppKey key)
	{
		return PlayerPrefs.GetString(Key(key));
	}

	public static void SetString(AppKey key, string value)
	{
		PlayerPrefs.SetString(Key(key), value);
		PlayerPrefs.Save();
	}

	static string Key(AppKey key)
	{
		return "App." + key;
	}

	public static string GetString(CharacterKey key)
	{
		return PlayerPrefs.GetString(Key(key));
	}

	public static void SetString(CharacterKey key, string value)
	{
		PlayerPrefs.SetString(Key(key), value);
		PlayerPrefs.Save();
	}

	public static string GetString(Achievements key)
	{
		return PlayerPrefs.GetString(Key(key));
	}

	public static void SetString(Achievements key, string value)
	{
		PlayerPrefs.SetString(Key(key), value);
		PlayerPrefs.Save();
	}

	/// <summary>0 when nothing is saved. K is CharacterKey or UserKey.</summary>
	public static int GetInt<K>(K key)
	{
		return PlayerPrefs.GetInt(Key(key), 0);
	}

	public static void SetInt<K>(K key, int value)
	{
		PlayerPrefs.SetInt(Key(key), value);
		PlayerPrefs.Save();
	}

	/// <summary>default(DateTime) when nothing is saved. K is CharacterKey or UserKey.</summary>
	public static System.DateTime GetDateTime<K>(K key)
	{
		string ticks = PlayerPrefs.GetString(Key(key));
		long value;
		if (!long.TryParse(ticks, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value))
		{
			return default(System.DateTime);
		}
		return new System.DateTime(value);
	}

	public static void SetDateTime<K>(K key, System.DateTime value)
	{
		PlayerPrefs.SetString(Key(key), value.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
		PlayerPrefs.Save();
	}

	/// <summary>False when nothing is saved.</summary>
	public static bool GetBool(AppKey key)
	{
		return PlayerPrefs.GetInt(Key(key), 0) != 0;
	}

	public static bool GetBool(UserKey key)
	{
		return PlayerPrefs.GetInt(Key(key), 0) != 0;
	}

	public static void SetBool(UserKey key, bool value)
	{
		PlayerPrefs.SetInt(Key(key), value ? 1 : 0);
		PlayerPrefs.Save();
	}

	/// <summary>0 when nothing is saved.</summary>
	public static float GetFloat(CharacterKey key)
	{
		return PlayerPrefs.GetFloat(Key(key), 0f);
	}

	public static void SetFloat(CharacterKey key, float value)
	{
		PlayerPrefs.SetFloat(Key(key), value);
		PlayerPrefs.Save();
	}

	/// <summary>Removes the saved value, so its getter gives the default again.</summary>
	public static void DeleteKey(CharacterKey key)
	{
		PlayerPrefs.DeleteKey(Key(key));
		PlayerPrefs.Save();
	}

	static string Key(CharacterKey key)
	{
		return "Character." + WebAPIManager.GetInstance().UserInfo.SelectedCharacterId + "." + key;
	}

	static string Key(UserKey key)
	{
		return "User." + WebAPIManager.GetInstance().UserInfo.Id + "." + key;
	}

	static string Key(Achievements key)
	{
		return "Achievements." + key;
	}

	/// <summary>The generic getters and setters take the key of either kind.</summary>
	static string Key<K>(K key)
	{
		object boxed = key;
		if (boxed is CharacterKey)
		{
			return Key((CharacterKey)boxed);
		}
		if (boxed is UserKey)
		{
			return Key((UserKey)boxed);
		}
		return Key((AppKey)boxed);
	}
}
