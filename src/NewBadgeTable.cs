using System.Collections.Generic;
using System.Linq;

public class NewBadgeTable : TableBase<NewBadgeTable, NEW_BADGE_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, NEW_BADGE_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new NEW_BADGE_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero or negative code are skipped.
		if(d.code <= 0)
		{
			return ;
		}

		d.button_code = reader.Read_int("button_code") ;
		d.version = reader.Read_int("version") ;
		Add(d) ;
	}

	/// <summary>
	/// The rows in effect: for each button, its row of the highest version, in button code order.
	/// </summary>
	public List<NEW_BADGE_DATA> GetValidData()
	{
		return list.Values
			.GroupBy(d => d.button_code)
			.Select(g => g.OrderBy(d => d.version).Last())
			.OrderBy(d => d.button_code)
			.ToList();
	}

	/// <summary>The row in effect for the button, or null for a button the table does not have.</summary>
	public NEW_BADGE_DATA GetData(int buttonCode)
	{
		return GetValidData().FirstOrDefault(d => d.button_code == buttonCode);
	}

	/// <summary>The highest button code of the table (0 for an empty table).</summary>
	public int GetMaxButtonCode()
	{
		return list.Values.Select(d => d.button_code).DefaultIfEmpty(0).Max();
	}
}
