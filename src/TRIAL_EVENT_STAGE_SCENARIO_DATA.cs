using System;

/// <summary>
/// A scenario step of the trial event stages. No code in the game reads any of its columns, so only the code is kept.
/// </summary>
[Serializable]
public class TRIAL_EVENT_STAGE_SCENARIO_DATA : DATA
{
}
