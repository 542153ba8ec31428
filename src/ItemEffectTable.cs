using System.Collections.Generic;
using System.Linq;

public class ItemEffectTable : TableBase<ItemEffectTable, ITEM_EFFECT_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, ITEM_EFFECT_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new ITEM_EFFECT_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero or negative code are skipped.
		if(d.code <= 0)
		{
			return ;
		}

		d.master_item_code = reader.Read_int("master_item_code") ;
		d.prefabPathMale = reader.Get("prefabPathMale") ;
		d.prefabPathFemale = reader.Get("prefabPathFemale") ;
		d.attachNode1 = reader.Get("attachNode1") ;
		d.attachNode2 = reader.Get("attachNode2") ;
		Add(d) ;
	}

	/// <summary>
	/// The effects of the given items, in code order; items without an effect add nothing, so the
	/// list may be empty.
	/// </summary>
	public static List<ITEM_EFFECT_DATA> GetItemEffectDataList(List<int> itemCodes)
	{
		return MasterDataManager.Instance.Get<ItemEffectTable>().list.Values
			.Where(e => itemCodes.Contains(e.master_item_code)).ToList() ;
	}
}
