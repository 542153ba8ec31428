/*
 * Builds the parameter enchant table from rows of code, material_rarity, min_value, max_value and
 * gold, keeping rows with a non-zero code. Every column is read before that check.
 */
using System.Collections.Generic;

public class ParameterEnchantTable : TableBase<ParameterEnchantTable, PARAMETER_ENCHANT_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, PARAMETER_ENCHANT_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new PARAMETER_ENCHANT_DATA() ;
		d.code = reader.Read_int("code") ;
		d.material_rarity = reader.Read_int("material_rarity") ;
		d.min_value = reader.Read_int("min_value") ;
		d.max_value = reader.Read_int("max_value") ;
		d.gold = reader.Read_int("gold") ;

		// Rows with a zero code are skipped.
		if(d.code == 0)
		{
			return ;
		}

		Add(d) ;
	}
}
