/*
 * Builds equipment set item data in which each row adds one item to the set named by
 * master_equipment_set_code. Rows with the same set code are merged into one entry.
 */
using System.Collections;
using System.Collections.Generic;

public class EquipmentSetItemTable : TableBase<EquipmentSetItemTable, EQUIPMENT_SET_ITEM_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, EQUIPMENT_SET_ITEM_DATA>() ;
		l.Clear() ;
	}	
	
	protected override void AddData(FieldReader reader)
	{
		//1レコードで2アイテム分のデータが格納されているので、master_equipment_set_codeが同じものは同じデータにいれる。
		EQUIPMENT_SET_ITEM_DATA d;
		int code = reader.Read_int("master_equipment_set_code");
		if(!list.TryGetValue(code, out d))
		{
			d = new EQUIPMENT_SET_ITEM_DATA();
			d.code = reader.Read_int("master_equipment_set_code");

			// A set code of 0 returns before Add, so that row's item is dropped and no entry is
			// stored.
			if(d.code == 0)
			{
				return ;
			}
			Add(d) ;
		}
		
		int masterItemCodeMale = reader.Read_int("master_item_code_male") ;
		int masterItemCodeFemale = reader.Read_int("master_item_code_female");
		int skillLevel = reader.Read_int("skill_level") ;

		d.AddEquipmentSetItem(masterItemCodeMale, masterItemCodeFemale, skillLevel);
	}
}
