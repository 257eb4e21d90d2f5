namespace GooglePlayGames.BasicApi.Events
{
	/// <summary>
	/// Event visibility.
	/// 
	/// Events currently have two visibility levels - revealed (the normal state of
	/// most events) or hidden. Hidden events are typically the result of an operation
	/// being marked by the game author as a cheat - and thus should not be displayed
	/// in the UI presented to the user.
	/// </summary>
	public enum EventVisibility {
		/// <summary>
		/// State of events that should be hidden from normal views in UI.
		/// </summary>
		Hidden = 1,
		
		/// <summary>
		/// Most events are visible (revealed) in UI.
		/// </summary>
		Revealed = 2
	}
}
