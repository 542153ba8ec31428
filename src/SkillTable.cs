using System.Collections.Generic;

/// <summary>
/// The skills. SKILL_DATA's level lists are flat columns, one group per level L from 1 to levelMax:
/// skillA_parameter1_L, skillA_parameter2_L, skillB_parameter1_L, skillB_parameter2_L, cost_L, playPoint_L;
/// the other columns are code, name, description, resultType, condition, skillA, skillB, SpriteName.
/// </summary>
public class SkillTable : TableBase<SkillTable, SKILL_DATA>
{
	/// <summary>The highest skill level; every skill has this many levels.</summary>
	public static int levelMax = 5 ;

	private void _unusedAOTHint()
	{
		var l = new SortedList<int, SKILL_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new SKILL_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero or negative code are skipped.
		if(d.code <= 0)
		{
			return ;
		}

		d.name = reader.Get("name") ;
		d.description = reader.Get("description") ;
		d.resultType = reader.Read_int("resultType") ;
		d.condition = reader.Read_int("condition") ;
		d.skillA = reader.Read_int("skillA") ;
		d.skillB = reader.Read_int("skillB") ;
		d.SpriteName = reader.Get("SpriteName") ;

		for(int level = 1; level <= levelMax; level++)
		{
			var a = new SKILL_DATA.SkillLevelData() ;
			a.parameter1 = reader.Read_float("skillA_parameter1_" + level) ;
			a.parameter2 = reader.Get("skillA_parameter2_" + level) ;
			d.skillALevel.Add(a) ;

			var b = new SKILL_DATA.SkillLevelData() ;
			b.parameter1 = reader.Read_float("skillB_parameter1_" + level) ;
			b.parameter2 = reader.Get("skillB_parameter2_" + level) ;
			d.skillBLevel.Add(b) ;

			var common = new SKILL_DATA.SkillCommonLevelData() ;
			common.cost = reader.Read_int("cost_" + level) ;
			common.playPoint = reader.Read_int("playPoint_" + level) ;
			d.skillCommonLevel.Add(common) ;
		}

		Add(d) ;
	}
}
