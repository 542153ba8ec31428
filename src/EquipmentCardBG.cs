/*
 * Toggles background labels for empty equipment slots: the first tracks the main item, the other
 * four track sub items.
 */
using UnityEngine;
using Network = IxreLix.Network;

public class EquipmentCardBG : MonoBehaviour
{
	[SerializeField] private UILabel[] bgLabels = new UILabel[5];
	[SerializeField] private int[] subLevels = new int[4];

	public void SetUp(Network.CharacterAttachPointInfo attachPointInfo, int characterLevel)
	{
        bgLabels[0].enabled = attachPointInfo.MainCharacterItem == null;
        for (int i = 0; i < 4; i++)
        {
            if (bgLabels[i + 1] != null)
            {
                // Shown only when the slot is empty and the level is below that slot's
                // requirement.
                bgLabels[i + 1].enabled = (attachPointInfo.SubCharacterItems[i] == null) && (characterLevel < subLevels[i]);
            }
        }
    }
}
