/*
 * Defines one way to draw a gacha and loads such rows from master data. Each row is tied to a
 * gacha by master_gacha_code and has a cost type, the cost per draw and the number of items a draw
 * yields.
 */
using IxreLix.Network;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class GACHA_DRAW_TYPE_DATA : DATA
{
	public int            master_gacha_code ;

	public string gacha_type_name ;

	public GACHA_COST_TYPE cost_type         ;
	public int			   cost_value        ;//回す料金
	public int			   draw_count;//回すと出てくるアイテムの個数
}

public class GachaDrawTypeTable : TableBase<GachaDrawTypeTable, GACHA_DRAW_TYPE_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, GACHA_DRAW_TYPE_DATA>() ;
		l.Clear() ;
	}		
	
	protected override void AddData(FieldReader reader)
	{
		var d = new GACHA_DRAW_TYPE_DATA() ;
		d.code            = reader.Read_int("code") ;

		// Rows with code 0 or less are skipped before any other column is read.
		if(d.code <= 0)
		{
			return ;
		}

		d.master_gacha_code = reader.Read_int("master_gacha_code") ;
		d.gacha_type_name  = reader.Get("gacha_type_name") ;
		d.cost_type            = (GACHA_COST_TYPE)reader.Read_int("cost_type") ;
		d.cost_value            = reader.Read_int("cost_value") ;
		d.draw_count            = reader.Read_int("draw_count") ;
		Add(d) ;
	}
}
