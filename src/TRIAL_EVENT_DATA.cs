using System;

/// <summary>
/// A trial event: a series of trial stages (TrialEventStageTable rows name its code). No code in the
/// game reads any of its columns, so only the code is kept.
/// </summary>
[Serializable]
public class TRIAL_EVENT_DATA : DATA
{
}
