using System.Collections.Generic;

public class AppRewardTable : TableBase<AppRewardTable, APP_REWARD_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, APP_REWARD_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new APP_REWARD_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero or negative code are skipped.
		if(d.code <= 0)
		{
			return ;
		}

		Add(d) ;
	}
}
