/*
 * Describes a preset equipment set and turns it into a CharacterEquipmentInfo for a chosen gender.
 * The set's code is looked up in EquipmentSetItemTable. If it is found, that entry spreads its
 * items over attach-point slots. Otherwise the list from
 * CharacterAttachPointInfo.FillCharacterAttachPointInfoList is used as is. Slots 1 to 9 are copied
 * to named properties, the set's stat values go onto the first slot from 1 to 7 that has a main
 * item, and the enchant level is applied last.
 */
using System;
using System.Linq;	
using Eagle;
using IxreLix.Network;

[Serializable]
public class EQUIPMENT_SET_DATA : DATA
{
	public string   name ;
	public int skill ;
	public int power ;
	public int control ;
	public int stability ;
	public int spin ;
	public int enchant_level ;
	public bool use_instant ;

	private EQUIPMENT_SET_ITEM_DATA EquipmentSetItemData()
	{
		// Code 0 skips the lookup, and the caller then uses the default slot list.
		if(code == 0)
		{
			return null;
		}
		return MasterDataManager.Instance.Get<EquipmentSetItemTable>().Get(code);
	}

	public CharacterEquipmentInfo CharacterEquipmentInfo(GENDER gender)
	{
		var characterEquipmentInfo = new CharacterEquipmentInfo();
		
		//共通処理
		var equipmentSetItemData = EquipmentSetItemData();
		var characterAttachPointInfoList = 
			equipmentSetItemData == null
			? CharacterAttachPointInfo.FillCharacterAttachPointInfoList() 
			: equipmentSetItemData.CharacterAttachPointInfoList(gender);
			
		// First throws if any of attach points 1 to 9 is missing from the list, so the slot list
		// must hold all nine.
		characterEquipmentInfo.Head = characterAttachPointInfoList.First(x=>x.AttachPoint == 1) ;
		characterEquipmentInfo.UpperBody = characterAttachPointInfoList.First(x=>x.AttachPoint == 2) ;
		characterEquipmentInfo.LowerBody = characterAttachPointInfoList.First(x=>x.AttachPoint == 3) ;
		characterEquipmentInfo.Hands = characterAttachPointInfoList.First(x=>x.AttachPoint == 4) ;
		characterEquipmentInfo.Feet = characterAttachPointInfoList.First(x=>x.AttachPoint == 5) ;
		characterEquipmentInfo.Club = characterAttachPointInfoList.First(x=>x.AttachPoint == 6) ;
		characterEquipmentInfo.Accessory = characterAttachPointInfoList.First(x=>x.AttachPoint == 7) ;
		characterEquipmentInfo.Hair = characterAttachPointInfoList.First(x=>x.AttachPoint == 8) ;
		characterEquipmentInfo.Face = characterAttachPointInfoList.First(x=>x.AttachPoint == 9) ;
			
		var characterAttachPointInfo = characterAttachPointInfoList.Where(x => 1 <= x.AttachPoint && x.AttachPoint <= 7).FirstOrDefault(x => x.MainCharacterItem != null);
		if (characterAttachPointInfo != null)
		{
			characterAttachPointInfo.MainCharacterItem.Skill = skill;
			characterAttachPointInfo.MainCharacterItem.Power = power;
			characterAttachPointInfo.MainCharacterItem.Control = control;
			characterAttachPointInfo.MainCharacterItem.Stability = stability;
			characterAttachPointInfo.MainCharacterItem.Spin = spin;
		}
		
		characterEquipmentInfo.SetEnchantLevelForDummyData(enchant_level) ;
		
		return characterEquipmentInfo ;
	}
}
