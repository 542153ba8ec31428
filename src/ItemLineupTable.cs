/*
 * Builds item lineup records that hold only the code. The check rejects just zero, so a row with a
 * negative code is still added.
 */
using System.Collections.Generic;

public class ItemLineupTable : TableBase<ItemLineupTable, ITEM_LINEUP_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, ITEM_LINEUP_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new ITEM_LINEUP_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero code are skipped.
		if(d.code == 0)
		{
			return ;
		}

		Add(d) ;
	}
}
