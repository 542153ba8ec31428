/*
 * Loads the replay battle hole set rows, reading only each row's code and adding only the rows
 * whose code is above zero.
 */
using System.Collections.Generic;

public class ReplayBattleHoleSetTable : TableBase<ReplayBattleHoleSetTable, REPLAY_BATTLE_HOLE_SET_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, REPLAY_BATTLE_HOLE_SET_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new REPLAY_BATTLE_HOLE_SET_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero or negative code are skipped.
		if(d.code <= 0)
		{
			return ;
		}

		Add(d) ;
	}
}
