/*
 * Loads item series rows that have a positive code. It reads the display order, whether a detail
 * image is shown, and separate male and female names, then adds each record.
 */
using System.Collections.Generic;

public class ItemSeriesTable : TableBase<ItemSeriesTable, ITEM_SERIES_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, ITEM_SERIES_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new ITEM_SERIES_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero or negative code are skipped.
		if(d.code <= 0)
		{
			return ;
		}

		d.order = reader.Read_int("order") ;
		d.show_detail_image = reader.Read_intbool("show_detail_image") ;
		d.male_name = reader.Get("male_name") ;
		d.female_name = reader.Get("female_name") ;
		Add(d) ;
	}
}
