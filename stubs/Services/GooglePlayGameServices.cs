// Stand-in for the game's Google Play Games services bridge (leaderboards), an outside service that is not
// here: a scene object that sets Instance when it wakes. Nobody is signed in to Google Play Games (see
// Social), so no score is ever reported and LeaderBoardUpdated stays false.
using UnityEngine;

public class GooglePlayGameServices : MonoBehaviour
{
    public static GooglePlayGameServices Instance { get; private set; }

    /// <summary>Whether the leaderboards have been updated since this object woke.</summary>
    public bool LeaderBoardUpdated { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this) Instance = null;
    }

    /// <summary>Reports the player's records to every leaderboard; only a signed-in player has any to report
    /// to, and nobody signs in here.</summary>
    public static void UpdateAll()
    {
        if (Instance == null || !Social.LocalUserAuthenticated) return;
        Instance.LeaderBoardUpdated = true;
    }
}
