/*
 * Builds item records from FieldReader rows. A row needs a positive code; then its name, type,
 * image paths, cost, rarity, attach point, skill, series, jewel type and parameter fields are
 * copied. AllChatStamps later selects from the records loaded this way.
 */
using System.Collections.Generic;
using System.Linq;
using IxreLix.Network;

public class ItemTable : TableBase<ItemTable, ITEM_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, ITEM_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new ITEM_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero or negative code are skipped.
		if(d.code <= 0)
		{
			return ;
		}

		d.name = reader.Get("name") ;
		d.itemType = reader.Read_int("itemType") ;
		d.iconPath = reader.Get("iconPath") ;
		d.detailImagePath = reader.Get("detailImagePath") ;
		d.cost = reader.Read_int("cost") ;
		d.rarity = reader.Read_int("rarity") ;
		d.attachPoint = reader.Read_int("attachPoint") ;
		d.skillCode = reader.Read_int("skillCode") ;
		d.seriesId = reader.Read_int("seriesId") ;
		d.jewel_type = reader.Read_int("jewel_type") ;
		d.mainParamType = reader.Read_int("mainParamType") ;
		d.subParamType = reader.Read_int("subParamType") ;
		d.maxParam = reader.Read_int("maxParam") ;
		Add(d) ;
	}

	/// <summary>The chat stamps (ITEM_TYPE.CHAT_STAMP), lowest code first.</summary>
	public List<ITEM_DATA> AllChatStamps()
	{
		// ToList copies the matches into a fresh list, so adding or removing entries in it leaves
		// the table unchanged.
		return list.Values.Where(d => d.IsChatStamp).ToList() ;
	}
}
