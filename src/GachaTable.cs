/*
 * Turns FieldReader rows into gacha records, reading the code first and copying the other fields
 * only when the code is positive.
 */
using System.Collections.Generic;
using IxreLix.Network;

public class GachaTable : TableBase<GachaTable, GACHA_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, GACHA_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new GACHA_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero or negative code are skipped.
		if(d.code <= 0)
		{
			return ;
		}

		d.gacha_type = reader.Read_int("gacha_type") ;
		d.gacha_title = reader.Get("gacha_title") ;
		// The raw int is cast to GENDER without a check, so an undefined number is kept as it is.
		d.gender_type = (GENDER)reader.Read_int("gender_type") ;
		d.movie_url = reader.Get("movie_url") ;
		d.sister_message = reader.Get("sister_message") ;
		d.sister_atlas = reader.Get("sister_atlas") ;
		Add(d) ;
	}
}
