/*
 * Reads each reward row into the table, keeping only its code and dropping rows whose code is zero
 * or below.
 */
using System.Collections.Generic;

public class NightmareRewardTable : TableBase<NightmareRewardTable, NIGHTMARE_REWARD_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, NIGHTMARE_REWARD_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new NIGHTMARE_REWARD_DATA() ;
		d.code = reader.Read_int("code") ;

		if(d.code <= 0)
		{
			return ;
		}

		Add(d) ;
	}
}
