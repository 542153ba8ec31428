/*
 * Shows the player's name, level and stroke count on three labels found by child path in Awake.
 * When a trial-stage stroke limit has been set, strokes show as "count/limit" and switch to the
 * give-up color once over the limit. Otherwise only the count is shown.
 */
using UnityEngine;

/// <summary>
/// プレイヤー氏名
/// </summary>
public class PlayerName : MonoBehaviour
{
    private UILabel playerNameLabel;
    private UILabel playerLevelLabel;
    private UILabel strokesLabel;

    // ストローク表示切り替え用変数
    private int limitStrokeCount;

    public void Awake()
    {
        // These child paths must exist under this object, and Awake must have run before any
        // setter is called.
        playerNameLabel = transform.FindChild("Anchor/Panel/Name Label").GetComponent<UILabel>();
        playerLevelLabel = transform.FindChild("Anchor/Panel/Level Label").GetComponent<UILabel>();
        strokesLabel = transform.FindChild("Anchor/Panel/Strokes Label").GetComponent<UILabel>();
    }

    public void SetPlayerInfo(GolfPlayer player)
    {
        playerNameLabel.text = player.CharacterInfo.Name;
        playerLevelLabel.text = player.CharacterInfo.Level.ToString();
    }

    public void SetTrialStageStrokeCount(int count)
    {
        limitStrokeCount = count;
    }

    public void UpdateStrokeCount(int count)
    {
        // A limit of 0, the default, means no trial limit, so only the plain count is shown.
        if (limitStrokeCount > 0)
        {
            strokesLabel.text = string.Format("{0}/{1}", count, limitStrokeCount);
            // For example, count 5 with limit 4 shows "5/4" in TrialStageObjectiveUI.GiveupColor,
            // while 4 with limit 4 keeps the current color.
            if (count > limitStrokeCount)
            {
                strokesLabel.color = TrialStageObjectiveUI.GiveupColor;
            }
        }
        else
        {
            strokesLabel.text = count.ToString();
        }
    }
}
