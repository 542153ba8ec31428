/*
 * Builds the trade shop lineup table, with one TRADE_SHOP_LINEUP_DATA per row whose code is
 * non-zero; only the code column is read.
 */
using System.Collections.Generic;

public class TradeShopLineupTable : TableBase<TradeShopLineupTable, TRADE_SHOP_LINEUP_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, TRADE_SHOP_LINEUP_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new TRADE_SHOP_LINEUP_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero code are skipped.
		if(d.code == 0)
		{
			return ;
		}

		Add(d) ;
	}
}
