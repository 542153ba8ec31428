/*
 * Builds gimmick lottery records from FieldReader rows. For each row with a positive code, the raw
 * gimmick_codes text goes to SetGimmickCodes and then the record is added.
 */
using System.Collections.Generic;

public class GimmickLotteryTable : TableBase<GimmickLotteryTable, GIMMICK_LOTTERY_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, GIMMICK_LOTTERY_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new GIMMICK_LOTTERY_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero or negative code are skipped.
		if(d.code <= 0)
		{
			return ;
		}

		d.SetGimmickCodes(reader.Get("gimmick_codes")) ;
		Add(d) ;
	}
}
