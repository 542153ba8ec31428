/*
 * Fills the information banner table from master data, keeping only the code of each row whose
 * code is positive.
 */
using System.Collections.Generic;

public class InformationBannerTable : TableBase<InformationBannerTable, INFORMATION_BANNER_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, INFORMATION_BANNER_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new INFORMATION_BANNER_DATA() ;
		d.code = reader.Read_int("code") ;

		if(d.code <= 0)
		{
			return ;
		}

		Add(d) ;
	}
}
