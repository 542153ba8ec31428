using IxreLix.Network;
using UnityEngine;

/// <summary>
/// The game's bridge to Google Play Games: a persistent object (with the AchievementDictionary beside it)
/// that sets Instance when it wakes. UpdateAll unlocks the achievements the character has reached (its
/// level, its last course, its medal count). No leaderboard of the game is known here, so none is reported
/// and LeaderBoardUpdated stays false.
/// </summary>
public class GooglePlayGameServices : MonoBehaviour
{
    public static GooglePlayGameServices Instance { get; private set; }

    /// <summary>Whether the leaderboards have been updated since this object woke.</summary>
    public bool LeaderBoardUpdated { get; private set; }

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        if (Instance == this) Instance = null;
    }

    /// <summary>Unlocks the achievements the character has reached (each is sent to the server once).</summary>
    public static void UpdateAll()
    {
        CharacterInfo character = WebAPIManager.GetInstance().CharacterInfo;
        if (Instance == null || character == null) return;
        AchievementDictionary achievements = Instance.GetComponent<AchievementDictionary>();
        achievements.unlockLevelAchievement(character.Level);
        achievements.unlockPlayerCourseAchievement(CharacterHoleInfo.lastCourseId);
        achievements.unlockPlayerMedalAchievement(character.MedalCount);
    }
}
