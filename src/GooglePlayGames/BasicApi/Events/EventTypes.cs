/*
 * Client contract for game events: it fetches all events or one, passing a status with the result,
 * and increments an event.
 */
using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
	public enum EventVisibility
	{
		Hidden = 1,
		Revealed = 2,
	}

	public interface IEventsClient
	{
		void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);
		void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);
		/// <summary>
		/// stepsToIncrement is unsigned, so a negative increment cannot be passed.
		/// </summary>
		void IncrementEvent(string eventId, uint stepsToIncrement);
	}
}
