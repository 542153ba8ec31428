/*
 * Builds the trial event stage table from rows with a positive code, linking each to its event by
 * master_trial_event_code. The row's ReadStageColumns reads the remaining stage columns.
 */
using System.Collections.Generic;

public class TrialEventStageTable : TableBase<TrialEventStageTable, TRIAL_EVENT_STAGE_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, TRIAL_EVENT_STAGE_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new TRIAL_EVENT_STAGE_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero or negative code are skipped.
		if(d.code <= 0)
		{
			return ;
		}

		d.master_trial_event_code = reader.Read_int("master_trial_event_code") ;
		d.ReadStageColumns(reader) ;
		Add(d) ;
	}
}
