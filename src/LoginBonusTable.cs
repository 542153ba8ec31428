/*
 * Reads LOGIN_BONUS_DATA rows from a FieldReader, filling only each row's code and skipping any
 * row whose code is zero or negative.
 */
using System.Collections.Generic;

public class LoginBonusTable : TableBase<LoginBonusTable, LOGIN_BONUS_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, LOGIN_BONUS_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new LOGIN_BONUS_DATA() ;
		d.code = reader.Read_int("code") ;

		if(d.code <= 0)
		{
			return ;
		}

		Add(d) ;
	}
}
