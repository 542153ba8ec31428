using System;

/// <summary>
/// A stage of a trial event: a trial stage (see TRIAL_STAGE_DATA) that belongs to the event
/// master_trial_event_code, numbered within that event.
/// </summary>
[Serializable]
public class TRIAL_EVENT_STAGE_DATA : TRIAL_STAGE_DATA
{
	public int master_trial_event_code ;
}
