using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The regular trial stages. A trial event's stages are the TrialEventStageTable rows of that event;
/// GetStageData and GetMaxStageNumber look in one or the other by the event code (0 or less: the
/// regular stages).
/// </summary>
public class TrialStageTable : TableBase<TrialStageTable, TRIAL_STAGE_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, TRIAL_STAGE_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new TRIAL_STAGE_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero or negative code are skipped.
		if(d.code <= 0)
		{
			return ;
		}

		d.ReadStageColumns(reader) ;
		Add(d) ;
	}

	/// <summary>The stage with this number of the event (0: the regular stages), or null.</summary>
	public static TRIAL_STAGE_DATA GetStageData(int stageNumber, int trialEventCode)
	{
		return Stages(trialEventCode).FirstOrDefault(s => s.stage_number == stageNumber);
	}

	/// <summary>The highest stage number of the event (0: the regular stages); 0 when it has no stage.</summary>
	public static int GetMaxStageNumber(int trialEventCode)
	{
		return Stages(trialEventCode).Select(s => s.stage_number).DefaultIfEmpty(0).Max();
	}

	private static IEnumerable<TRIAL_STAGE_DATA> Stages(int trialEventCode)
	{
		if (trialEventCode > 0)
		{
			TrialEventStageTable eventStages = MasterDataManager.Instance.Get<TrialEventStageTable>();
			if (eventStages == null)
			{
				return Enumerable.Empty<TRIAL_STAGE_DATA>();
			}
			return eventStages.All().Where(s => s.master_trial_event_code == trialEventCode).Cast<TRIAL_STAGE_DATA>();
		}
		TrialStageTable stages = MasterDataManager.Instance.Get<TrialStageTable>();
		if (stages == null)
		{
			return Enumerable.Empty<TRIAL_STAGE_DATA>();
		}
		return stages.All();
	}
}
