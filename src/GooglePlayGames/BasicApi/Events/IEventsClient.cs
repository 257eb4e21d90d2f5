using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events {

	/// <summary>
	/// Interface to query the Events API.
	/// </summary>
	public interface IEventsClient
	{
		/// <summary>
		/// Fetches all events.
		/// </summary>
		/// 
		/// <param name="source">Data source to use when fetching data.</param>
		/// <param name="callback">Callback to invoke with results.</param>
		void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);
		
		/// <summary>
		/// Fetch a specific event.
		/// </summary>
		/// 
		/// <param name="source">Data source to use when fetching data.</param>
		/// <param name="eventId">ID of event to fetch.</param>
		/// <param name="callback">Callback to invoke with results.</param>
		void FetchEvent(DataSource source, string eventId, Action<ResponseStatus,IEvent> callback);
		
		/// <summary>
		/// Increment specified event by the indicated steps.
		/// 
		/// Generally, it means to increment event. This method submits an event
		/// increment to PlayGames API and to backend server, it not guarantee 
		/// increment successfully on both side. User can sign out and switch to 
		/// another account, which means future increase not guarantee success. 
		/// </summary>
		/// 
		/// <param name="eventId">ID of event to increment.</param>
		/// <param name="stepsToIncrement">Steps to increment.</param>		
		void IncrementEvent(string eventId, uint stepsToIncrement);
	}
}
