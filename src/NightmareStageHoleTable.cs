/*
 * Loads the nightmare stage hole rows and answers lookups by stage: GetStageHoleDataList filters
 * all rows to one stage and sorts them by hole number, and GetStageHoleData picks one hole from
 * that list. Both static lookups go through the table instance MasterDataManager holds, and each
 * call scans every row anew.
 */
using System.Collections.Generic;
using System.Linq;

public class NightmareStageHoleTable : TableBase<NightmareStageHoleTable, NIGHTMARE_STAGE_HOLE_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, NIGHTMARE_STAGE_HOLE_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new NIGHTMARE_STAGE_HOLE_DATA() ;
		d.code = reader.Read_int("code") ;

		// A row with a code of zero or below is skipped before its other columns are read.
		if(d.code <= 0)
		{
			return ;
		}

		d.master_nightmare_stage_code = reader.Read_int("master_nightmare_stage_code") ;
		d.hole_number = reader.Read_int("hole_number") ;
		d.master_hole_code = reader.Read_int("master_hole_code") ;
		d.min_cup_position = reader.Read_int("min_cup_position") ;
		d.max_cup_position = reader.Read_int("max_cup_position") ;
		d.min_wind_direction = reader.Read_float("min_wind_direction") ;
		d.max_wind_direction = reader.Read_float("max_wind_direction") ;
		d.min_wind_force = reader.Read_float("min_wind_force") ;
		d.max_wind_force = reader.Read_float("max_wind_force") ;
		Add(d) ;
	}

	/// <summary>The stage's hole with this number (from 1), or null.</summary>
	public static NIGHTMARE_STAGE_HOLE_DATA GetStageHoleData(int stageCode, int holeNumber)
	{
		// A stage with holes 1 to 3 gives null for hole 4, which IsLastHole relies on.
		return GetStageHoleDataList(stageCode).FirstOrDefault(h => h.hole_number == holeNumber);
	}

	/// <summary>The stage's holes in play order (by hole number); empty for an unknown stage.</summary>
	public static List<NIGHTMARE_STAGE_HOLE_DATA> GetStageHoleDataList(int stageCode)
	{
		return MasterDataManager.Instance.Get<NightmareStageHoleTable>().All()
			.Where(h => h.master_nightmare_stage_code == stageCode)
			.OrderBy(h => h.hole_number)
			.ToList();
	}
}
