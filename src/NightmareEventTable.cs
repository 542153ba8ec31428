using System.Collections.Generic;
using System.Linq;

public class NightmareEventTable : TableBase<NightmareEventTable, NIGHTMARE_EVENT_DATA>
{
	/// <summary>
	/// The first event in table order that is open now, or null when none is (or no master data is
	/// loaded).
	/// </summary>
	public static NIGHTMARE_EVENT_DATA CurrentEvent
	{
		get
		{
			NightmareEventTable table = MasterDataManager.Instance.Get<NightmareEventTable>();
			if (table == null)
			{
				return null;
			}
			return table.All().FirstOrDefault(e => e.IsVisible);
		}
	}

	private void _unusedAOTHint()
	{
		var l = new SortedList<int, NIGHTMARE_EVENT_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new NIGHTMARE_EVENT_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero or negative code are skipped.
		if(d.code <= 0)
		{
			return ;
		}

		d.event_start_at = reader.Read_DateTime("event_start_at") ;
		d.event_end_at = reader.Read_DateTime("event_end_at") ;
		Add(d) ;
	}
}
