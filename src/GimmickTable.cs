/*
 * Builds gimmick records from FieldReader rows. The name, description, abbreviation and icon path
 * are copied only after the code is found positive, and then each record is added.
 */
using System.Collections.Generic;

public class GimmickTable : TableBase<GimmickTable, GIMMICK_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, GIMMICK_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new GIMMICK_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero or negative code are skipped.
		if(d.code <= 0)
		{
			return ;
		}

		d.name = reader.Get("name") ;
		d.description = reader.Get("description") ;
		d.abbreviation_name = reader.Get("abbreviation_name") ;
		d.icon_path = reader.Get("icon_path") ;
		Add(d) ;
	}
}
