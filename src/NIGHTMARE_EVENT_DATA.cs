using System;

/// <summary>
/// A nightmare event: the period in which its nightmare stages (NightmareStageTable rows naming its
/// code) can be played. Times are read on the server's Japan clock, written "2026-01-01 00:00:00".
/// </summary>
[Serializable]
public class NIGHTMARE_EVENT_DATA : DATA
{
	public DateTime event_start_at ;
	public DateTime event_end_at ;

	private DateTime now
	{
		get { return WebAPIManager.GetInstance().WebAPI.JP_TimeZone; }
	}

	/// <summary>Open from the start time (included) until the end time (excluded).</summary>
	public bool IsVisible
	{
		get { return event_start_at <= now && now < event_end_at; }
	}
}
