/*
 * Builds hole set records from FieldReader rows with a positive code, reading the set name,
 * handing the master_hole_code text to SetHoleCodes, and reading the stamina cost.
 */
using System.Collections.Generic;

public class HoleSetTable : TableBase<HoleSetTable, HOLE_SET_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, HOLE_SET_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new HOLE_SET_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero or negative code are skipped.
		if(d.code <= 0)
		{
			return ;
		}

		d.set_name = reader.Get("set_name") ;
		d.SetHoleCodes(reader.Get("master_hole_code")) ;
		d.stamina_cost = reader.Read_int("stamina_cost") ;
		Add(d) ;
	}
}
