using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The prizes of the gachas: per row a gacha, an item, the skill level the item comes with, and (for
/// a box gacha) how many copies the box holds.
/// </summary>
public class GachaLineupTable : TableBase<GachaLineupTable, GACHA_LINEUP_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, GACHA_LINEUP_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new GACHA_LINEUP_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero or negative code are skipped.
		if(d.code <= 0)
		{
			return ;
		}

		d.master_gacha_code = reader.Read_int("master_gacha_code") ;
		d.master_item_code = reader.Read_int("master_item_code") ;
		d.initial_skill_level = reader.Read_int("initial_skill_level") ;
		d.amount = reader.Read_int("amount") ;
		Add(d) ;
	}

	/// <summary>The lineup of the gacha, in code order.</summary>
	public static IEnumerable<GACHA_LINEUP_DATA> Lineups(GACHA_DATA gacha)
	{
		return MasterDataManager.Instance.Get<GachaLineupTable>().list.Values
			.Where(lineup => lineup.master_gacha_code == gacha.code) ;
	}
}
