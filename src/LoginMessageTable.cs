/*
 * Builds the login message table with one LOGIN_MESSAGE_DATA per row that has a positive code.
 * Each entry holds the row's title, message, and start and end times read as DateTime.
 */
using System.Collections.Generic;

public class LoginMessageTable : TableBase<LoginMessageTable, LOGIN_MESSAGE_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, LOGIN_MESSAGE_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new LOGIN_MESSAGE_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero or negative code are skipped.
		if(d.code <= 0)
		{
			return ;
		}

		d.title = reader.Get("title") ;
		d.message = reader.Get("message") ;
		d.start_at = reader.Read_DateTime("start_at") ;
		d.end_at = reader.Read_DateTime("end_at") ;
		Add(d) ;
	}
}
