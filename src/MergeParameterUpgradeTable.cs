/*
 * Builds the merge parameter upgrade table, with one MERGE_PARAMETER_UPGRADE_DATA for each row
 * whose code is non-zero; only the code column is read.
 */
using System.Collections.Generic;

public class MergeParameterUpgradeTable : TableBase<MergeParameterUpgradeTable, MERGE_PARAMETER_UPGRADE_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, MERGE_PARAMETER_UPGRADE_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new MERGE_PARAMETER_UPGRADE_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero code are skipped.
		if(d.code == 0)
		{
			return ;
		}

		Add(d) ;
	}
}
