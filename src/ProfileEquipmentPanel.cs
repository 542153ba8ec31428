using UnityEngine;
using Eagle.UI;
using IxreLix.Network;

/// <summary>
/// The profile's equipment detail: the item worn on each slot and the five stats they give, with the
/// character's level.
/// </summary>
public class ProfileEquipmentPanel : UIBehaviour
{
	[SerializeField]
	private ProfileMainEquip mainEquip;

	[SerializeField]
	private ProfileMainParameter mainParameter;

	[SerializeField]
	private UILabel levelLabel;

	public void SetInfo(CharacterEquipmentInfo equipmentInfo, int level)
	{
		levelLabel.text = level.ToString();

		mainEquip.SetHeadAttachPointInfo(equipmentInfo.Head);
		mainEquip.SetTopsAttachPointInfo(equipmentInfo.UpperBody);
		mainEquip.SetLegsAttachPointInfo(equipmentInfo.LowerBody);
		mainEquip.SetGloveAttachPointInfo(equipmentInfo.Hands);
		mainEquip.SetShoesAttachPointInfo(equipmentInfo.Feet);
		mainEquip.SetClubAttachPointInfo(equipmentInfo.Club);
		mainEquip.SetAcce1AttachPointInfo(equipmentInfo.Accessory);

		EquipmentAttributeCalculator calculator = new EquipmentAttributeCalculator();
		calculator.UpdateAttributes(equipmentInfo);
		mainParameter.SetMainParameter(calculator.Power, calculator.Control, calculator.Stability, calculator.SkillPower, calculator.Spin);
	}
}
