using System;

/// <summary>
/// A nightmare stage of the event master_nightmare_event_code: its holes (NightmareStageHoleTable)
/// are played in a row, and the stage fails once the strokes reach stroke_limit.
/// </summary>
[Serializable]
public class NIGHTMARE_STAGE_DATA : DATA
{
	public int master_nightmare_event_code ;
	/// <summary>The stroke count at which the stage is failed.</summary>
	public int stroke_limit ;
}
