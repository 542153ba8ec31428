/*
 * Fills the header row of the result table with player names by slot, leaving slots without a
 * player blank.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class RealtimeHoleResultName : MonoBehaviour
{
    [SerializeField]
    private List<UILabel> playerNameLabels;

    void Awake()
    {
        for (var i = 0; i < playerNameLabels.Count; i++)
        {
            playerNameLabels[i].text = string.Empty;
        }
    }

    public void SetPlayerNames(IList<RealtimePlayer> players)
    {
        for (var i = 0; i < players.Count; i++)
        {
            if (players[i] == null)
            {
                continue;
            }

            // Slot i must exist in playerNameLabels, so the player list may be no longer than the
            // label list.
            playerNameLabels[i].text = players[i].Name;
        }
    }
}
