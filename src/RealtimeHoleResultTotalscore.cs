/*
 * Fills the footer row of the result table with each player's total strokes and total play points
 * by slot. Labels are blanked in Awake and left blank for slots without a player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class RealtimeHoleResultTotalscore : MonoBehaviour
{
    [SerializeField]
    private List<UILabel> playerScoreTotals;
    [SerializeField]
    private List<UILabel> playerPPTotals;

    void Awake()
    {
        // playerPPTotals must be at least as long as playerScoreTotals.
        for (var i = 0; i < playerScoreTotals.Count; i++)
        {
            playerScoreTotals[i].text = string.Empty;
            playerPPTotals[i].text = string.Empty;
        }
    }

    public void SetupTableFooter(IList<RealtimePlayer> players)
    {
        for (var i = 0; i < players.Count; i++)
        {
            if (players[i] == null)
            {
                continue;
            }

            playerScoreTotals[i].text = players[i].StrokeCount.ToString();
            // For example, 120 play points shows "120 PP".
            playerPPTotals[i].text = string.Format("{0} PP", players[i].PlayPoints);
        }
    }
}
