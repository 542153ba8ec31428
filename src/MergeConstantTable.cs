/*
 * Builds the merge constant table: each row with a non-zero code, negative ones included, becomes
 * a MERGE_CONSTANT_DATA holding only that code.
 */
using System.Collections.Generic;

public class MergeConstantTable : TableBase<MergeConstantTable, MERGE_CONSTANT_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, MERGE_CONSTANT_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new MERGE_CONSTANT_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero code are skipped.
		if(d.code == 0)
		{
			return ;
		}

		Add(d) ;
	}
}
