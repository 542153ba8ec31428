/*
 * Builds the player parameter effect table, with one PLAYER_PARAMETER_EFFECT_DATA per row whose
 * code is non-zero; no other column is read.
 */
using System.Collections.Generic;

public class PlayerParameterEffectTable : TableBase<PlayerParameterEffectTable, PLAYER_PARAMETER_EFFECT_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, PLAYER_PARAMETER_EFFECT_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new PLAYER_PARAMETER_EFFECT_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero code are skipped.
		if(d.code == 0)
		{
			return ;
		}

		Add(d) ;
	}
}
