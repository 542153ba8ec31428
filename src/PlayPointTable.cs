/*
 * Builds the play point table, adding a PLAY_POINT_DATA for each row with a non-zero code; only
 * the code is read.
 */
using System.Collections.Generic;

public class PlayPointTable : TableBase<PlayPointTable, PLAY_POINT_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, PLAY_POINT_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new PLAY_POINT_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero code are skipped.
		if(d.code == 0)
		{
			return ;
		}

		Add(d) ;
	}
}
