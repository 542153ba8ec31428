/*
 * Holds the items of one equipment set and sorts them into attach-point slots for one gender. Each
 * item has a male and a female item code and a skill level. CharacterAttachPointInfoList starts
 * from the default slot list and asks each item for its item info and attach point. The first item
 * that lands in a slot becomes its main item, and later ones for the same slot go to its sub
 * items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxreLix.Network;

[Serializable]
public class EQUIPMENT_SET_ITEM_DATA : DATA
{
	public int master_equipment_set_code ;
	public List<EquipmentSetItem> equipment_set_item = new List<EquipmentSetItem>() ; 

	[Serializable]	
	public class EquipmentSetItem
	{
		public int masterItemCodeMale ;
		public int masterItemCodeFemale ;
		public int skillLevel ;

		public EquipmentSetItem(int masterItemCodeMale, int masterItemCodeFemale, int skillLevel)
		{
			this.masterItemCodeMale = masterItemCodeMale;
			this.masterItemCodeFemale = masterItemCodeFemale;
			this.skillLevel = skillLevel;
		}

		public void CharacterItemInfo(GENDER gender, ref CharacterItemInfo characterItemInfo, ref int attachPoint)
		{
			int itemCode = gender == GENDER.MALE ? masterItemCodeMale : masterItemCodeFemale;
			// An item code of 0 for this gender leaves both ref values untouched. The caller's
			// attachPoint then stays 0, so the item is skipped unless a slot with point 0 exists.
			if (itemCode == 0)
			{
				return;
			}

			ITEM_DATA itemData = MasterDataManager.Instance.Get<ItemTable>().Get(itemCode);

			characterItemInfo.MasterItemCode = itemCode;
			characterItemInfo.SkillLevel = skillLevel;
			attachPoint = itemData.attachPoint;
		}
	}

	public void AddEquipmentSetItem(int masterItemCodeMale, int masterItemCodeFemale, int skillLevel)
	{
		equipment_set_item.Add(new EquipmentSetItem(masterItemCodeMale, masterItemCodeFemale, skillLevel));
	}

	public List<CharacterAttachPointInfo> CharacterAttachPointInfoList(GENDER gender)
	{
		var characterAttachPointInfoList = CharacterAttachPointInfo.FillCharacterAttachPointInfoList();
		foreach(EquipmentSetItem item in equipment_set_item)
		{
			CharacterItemInfo characterItemInfo = new CharacterItemInfo();
			int attachPoint = 0;
			item.CharacterItemInfo(gender, ref characterItemInfo, ref attachPoint);

			CharacterAttachPointInfo characterAttachPointInfo = characterAttachPointInfoList.FirstOrDefault(x => x.AttachPoint == attachPoint);
			if (characterAttachPointInfo == null)
			{
				continue;
			}

			if (characterAttachPointInfo.MainCharacterItem == null)
			{
				characterAttachPointInfo.MainCharacterItem = characterItemInfo;
				continue;
			}

			characterAttachPointInfo.SubCharacterItems.Add(characterItemInfo);
		}

		return characterAttachPointInfoList;
	}
}
