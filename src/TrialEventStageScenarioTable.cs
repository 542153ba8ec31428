/*
 * Builds the trial event stage scenario table, with one TRIAL_EVENT_STAGE_SCENARIO_DATA for each
 * row with a positive code; only the code is read.
 */
using System.Collections.Generic;

public class TrialEventStageScenarioTable : TableBase<TrialEventStageScenarioTable, TRIAL_EVENT_STAGE_SCENARIO_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, TRIAL_EVENT_STAGE_SCENARIO_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new TRIAL_EVENT_STAGE_SCENARIO_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero or negative code are skipped.
		if(d.code <= 0)
		{
			return ;
		}

		Add(d) ;
	}
}
