/*
 * Loads course effect rows, keeping only each row's code; a row with code zero or below is
 * skipped, never added.
 */
using System.Collections.Generic;

public class CourseEffectTable : TableBase<CourseEffectTable, COURSE_EFFECT_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, COURSE_EFFECT_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new COURSE_EFFECT_DATA() ;
		d.code = reader.Read_int("code") ;

		if(d.code <= 0)
		{
			return ;
		}

		Add(d) ;
	}
}
