/*
 * Loads course rows, keeping each row's code and name.
 */
using System.Collections.Generic;

public class CourseTable : TableBase<CourseTable, COURSE_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, COURSE_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new COURSE_DATA() ;
		d.code = reader.Read_int("code") ;

		// A row with code zero or below is dropped before its name is read.
		if(d.code <= 0)
		{
			return ;
		}

		d.name = reader.Get("name") ;
		Add(d) ;
	}
}
