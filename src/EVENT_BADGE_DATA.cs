/*
 * Defines an event badge row with a button code, a start and end time kept as strings, and up to
 * five badge types, and loads such rows from master data.
 */
using System;
using System.Collections;
using System.Collections.Generic;	

[Serializable]
public class EVENT_BADGE_DATA : DATA
{
    public int button_code           ;
    public string start_time ;
    public string end_time   ;
    public List<string> badge_type;

    /// <summary>
    /// DateTime.Parse runs on every read and throws if the stored text is null or not a date.
    /// </summary>
    public DateTime StartTime => DateTime.Parse(start_time);
    public DateTime EndTime => DateTime.Parse(end_time);
}

public class EventBadgeTable : TableBase<EventBadgeTable, EVENT_BADGE_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, EVENT_BADGE_DATA>() ;
		l.Clear() ;
	}
	
	protected override void AddData(FieldReader reader)
	{
		var d = new EVENT_BADGE_DATA() ;
		
		d.code        = reader.Read_int("code") ;
		d.button_code = reader.Read_int("button_code") ;
		d.start_time  = reader.Get("start_time") ;
		d.end_time    = reader.Get("end_time") ;

		var types = new List<string>();
		for (int i =1; i <= 5; i++) 
		{
			string type = reader.Get("badge_type_"+i);
			
			// Empty badge_type columns are skipped, so the list holds 0 to 5 entries.
			if(!String.IsNullOrEmpty(type)){
				types.Add(type);
			}
		}
		d.badge_type = types;
		Add(d) ;
	}
}
