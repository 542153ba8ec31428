/*
 * Fills one hole's row in the result table: the hole number, plus each player's play points and
 * score icon for that hole, placed by player slot. Awake starts every slot blank with its icon
 * hidden, so slots without a player, and unplayed holes, stay empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RealtimeHoleResult : MonoBehaviour
{
    [SerializeField]
    private UILabel holeLabel;
    [SerializeField]
    private List<UISprite> playerScoreIcons;
    [SerializeField]
    private List<UILabel> playerPPs;

    void Awake()
    {
        // playerPPs must be at least as long as playerScoreIcons.
        for (var i = 0; i < playerScoreIcons.Count; i++)
        {
            playerScoreIcons[i].gameObject.SetActive(false);
            playerPPs[i].text = string.Empty;
        }
    }

    public void SetupHole(int holeNumber, IList<RealtimePlayer> players)
    {
        holeLabel.text = holeNumber.ToString();

        for (var i = 0; i < players.Count; i++)
        {
            if (players[i] == null)
            {
                continue;
            }

            // holeNumber starts at 1 but the lists start at 0, so hole 1 reads index 0. Slot i
            // must exist in both label lists.
            playerPPs[i].text = players[i].PlayPointsList[holeNumber - 1].ToString();

            var scoreSpriteName = this.GetScoreSpriteName(players[i].ScoreList[holeNumber - 1]);
            if (!string.IsNullOrEmpty(scoreSpriteName))
            {
                playerScoreIcons[i].spriteName = scoreSpriteName;
                playerScoreIcons[i].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Scores of -3 or less give "score -3over" and scores of 3 or more give "score +3over".
    /// Anything between uses the "+#;-#;0" format: 2 gives "score +2", -1 gives "score -1", and 0
    /// gives "score 0".
    /// </summary>
    private string GetScoreSpriteName(int score)
    {
        var name = string.Empty;

        if (score <= -3)
        {
            name = "-3over";
        }
        else if (score >= 3)
        {
            name = "+3over";
        }
        else
        {
            name = score.ToString("+#;-#;0");
        }

        if (name != string.Empty)
        {
            return string.Format("score {0}", name);
        }
        else
        {
            return string.Empty;
        }
    }
}
