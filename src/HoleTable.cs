/*
 * Fills the hole table from master data rows, one HOLE_DATA per row whose code is positive, and
 * answers which holes share a course with a given hole. AddData reads every column of a row before
 * Add stores it, and GetHolesInCourse searches those stored rows.
 */
using System.Collections.Generic;
using System.Linq;
using IxreLix.Network;

public class HoleTable : TableBase<HoleTable, HOLE_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, HOLE_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new HOLE_DATA() ;
		d.code = reader.Read_int("code") ;

		// A row with no positive code is dropped before any other column is read, so it never
		// reaches the table.
		if(d.code <= 0)
		{
			return ;
		}

		d.name = reader.Get("name") ;
		d.master_course_code = reader.Read_int("master_course_code") ;
		d.hole_num = reader.Read_int("hole_num") ;
		d.category = (HOLE_CATEGORY)reader.Read_int("category") ;
		d.par = reader.Read_int("par") ;
		d.distance = reader.Read_int("distance") ;
		d.stamina_cost = reader.Read_int("stamina_cost") ;
		d.scenePath = reader.Get("scenePath") ;
		d.min_wind_direction = reader.Read_float("min_wind_direction") ;
		d.max_wind_direction = reader.Read_float("max_wind_direction") ;
		d.min_wind_force = reader.Read_float("min_wind_force") ;
		d.max_wind_force = reader.Read_float("max_wind_force") ;
		Add(d) ;
	}

	/// <summary>
	/// The holes of the course that the hole with this code lies in (itself included), keyed by
	/// code; empty for an unknown hole.
	/// </summary>
	public SortedList<int, HOLE_DATA> GetHolesInCourse(int masterHoleCode)
	{
		var holes = new SortedList<int, HOLE_DATA>();
		HOLE_DATA hole = Get(masterHoleCode);
		if (hole == null)
		{
			return holes;
		}
		// Every row sharing the hole's course is taken, so a hole in course 3 yields all course-3
		// holes in ascending code order.
		foreach (HOLE_DATA d in list.Values.Where(h => h.master_course_code == hole.master_course_code))
		{
			holes.Add(d.code, d);
		}
		return holes;
	}
}
