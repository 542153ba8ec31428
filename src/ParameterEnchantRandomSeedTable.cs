/*
 * Builds the table of parameter enchant weights: each row's code, param_type and weight become one
 * entry, kept only when the code is non-zero. All three columns are read before the code is
 * checked.
 */
using System.Collections.Generic;

public class ParameterEnchantRandomSeedTable : TableBase<ParameterEnchantRandomSeedTable, PARAMETER_ENCHANT_RANDOM_SEED_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, PARAMETER_ENCHANT_RANDOM_SEED_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new PARAMETER_ENCHANT_RANDOM_SEED_DATA() ;
		d.code = reader.Read_int("code") ;
		d.param_type = reader.Read_int("param_type") ;
		d.weight = reader.Read_int("weight") ;

		// Rows with a zero code are skipped.
		if(d.code == 0)
		{
			return ;
		}

		Add(d) ;
	}
}
