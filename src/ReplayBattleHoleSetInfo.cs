/*
 * On Awake, finds the hole-set name label by child path and fills it with the description from the
 * shared CharacterHoleInfo.
 */
using Eagle;
using IxreLix.Network;
using UnityEngine;

/// <summary>
/// リプレイのホールセット名
/// </summary>
public class ReplayBattleHoleSetInfo : MonoBehaviour
{
    private void Awake()
    {
        // ヨコナガ・裏・裏土俵などの付加情報を表示する
        var holeSetPlayNameLabel = this.transform.FindChild("Top Anchor/Top Panel/Hole Set Name Root/Label Hole Set Name").GetComponent<UILabel>();
        // CharacterHoleInfo must already be registered with SharedObjectManager when this Awake
        // runs.
        var holeInfo = SharedObjectManager.Get<CharacterHoleInfo>();
        holeSetPlayNameLabel.text = holeInfo.GetHoleSetDescription();
    }
}
