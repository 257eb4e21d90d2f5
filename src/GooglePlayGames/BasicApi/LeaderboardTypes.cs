using UnityEngine;


namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Enumeration specifying the leaderboard collection.
	/// </summary>
	public enum LeaderboardCollection
	{
		/// <summary>
		/// Indicates that the public collection is what's requested.
		/// </summary>
		Public = 1,

		/// <summary>
		/// Indicates that the social collection, i.e. just the player and their friends.
		/// </summary>
		Social = 2
	}

	/// <summary>
	/// Enumeration specifying on wich scores the leaderboard should be centered when starting.
	/// </summary>
	public enum LeaderboardStart
	{
		/// <summary>
		/// Indicates that the leaderboard should be centered on the top scores.
		/// </summary>
		TopScores = 1,

		/// <summary>
		/// Indicates that the leaderboard should be centered on the player.
		/// </summary>
		PlayerCentered = 2
	}

	/// <summary>
	/// Enumeration specifying the leaderboard time span to show.
	/// </summary>
	public enum LeaderboardTimeSpan
	{
		/// <summary>
		/// Indicates that the time span for the leaderboard is the last day.
		/// </summary>
		Daily = 1,

		/// <summary>
		/// Indicates that the time span for the leaderboard is the last week.
		/// </summary>
		Weekly = 2,

		/// <summary>
		/// Indicates that the time span for the leaderboard is the all time scores.
		/// 
		/// It's defined since the last reset, not realy always.
		/// </summary>
		AllTime = 3
	}
}
