/*
 * Loads equipment set rows with stats, enchant level and a use_instant flag, and picks a random
 * set among those flagged for instant use.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;	
using Eagle;
using IxreLix.Network;

public class EquipmentSetTable : TableBase<EquipmentSetTable, EQUIPMENT_SET_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, EQUIPMENT_SET_DATA>() ;
		l.Clear() ;
	}	
	
	protected override void AddData(FieldReader reader)
	{
		var d = new EQUIPMENT_SET_DATA();
		// Unlike the other tables here, no check drops rows with code 0.
		d.code = reader.Read_int("code") ;
		d.name = reader.Get("name") ;
		d.skill = reader.Read_int("skill") ;
		d.power = reader.Read_int("power") ;
		d.control = reader.Read_int("control") ;
		d.stability = reader.Read_int("stability") ;
		d.spin = reader.Read_int("spin") ;
		
		d.enchant_level = reader.Read_int("enchant_level") ;
		d.use_instant = reader.Read_intbool("use_instant") ;		
		Add(d) ;
	}
	
	public EQUIPMENT_SET_DATA InstantEquipmentSetData()
	{
		// A new System.Random is created on each call to pick among the flagged sets.
		return All().Where(x => x.use_instant).RandomElementAtOrDefault(new System.Random());
	}
}
