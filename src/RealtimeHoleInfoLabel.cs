/*
 * Shows the current hole position out of the total and that hole's par, read from the shared
 * CharacterHoleInfo. Both labels are blank until ShowHoleInfo is called.
 */
using UnityEngine;
using Eagle;
using IxreLix.Network;

/// <summary>
/// ホール情報ラベル
/// </summary>
public class RealtimeHoleInfoLabel : MonoBehaviour
{
    [SerializeField]
    private UILabel labelHoleInfo; // ex. 1/9
    [SerializeField]
    private UILabel labelParInfo; //ex. PAR 4

    void Awake()
    {
        labelHoleInfo.text = string.Empty;
        labelParInfo.text = string.Empty;
    }

    /// <summary>
    /// 表示更新
    /// </summary>
    public void ShowHoleInfo()
    {
        var holeInfo = SharedObjectManager.Get<CharacterHoleInfo>();
        var hole = holeInfo.GetHoleData();

        // The hole index is zero-based, so index 0 in a 9-hole set shows "1/9".
        labelHoleInfo.text = string.Format("{0}/{1}", holeInfo.CurrentHoleSetIndex + 1, holeInfo.GetHoleCount());
        labelParInfo.text = hole.par.ToString();
    }
}
