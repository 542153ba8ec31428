/*
 * Loads course ground parameter rows by their code alone.
 */
using System.Collections.Generic;

public class CourseGroundParamTable : TableBase<CourseGroundParamTable, COURSE_GROUND_PARAM_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, COURSE_GROUND_PARAM_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new COURSE_GROUND_PARAM_DATA() ;
		d.code = reader.Read_int("code") ;

		// A code of zero or below marks a row that is not added to the table.
		if(d.code <= 0)
		{
			return ;
		}

		Add(d) ;
	}
}
