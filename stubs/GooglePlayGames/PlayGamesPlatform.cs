// Stand-in for the Play Games plug-in and its sign-in and game service, which can't be had here:
// sign-in always succeeds, and the service keeps the best score per leaderboard and the progress per
// achievement, printing what it is sent and, on the UI calls, what it keeps.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		private PlayGamesLocalUser user = new PlayGamesLocalUser ();
		private SortedDictionary<string, long> scores = new SortedDictionary<string, long> ();
		private SortedDictionary<string, double> progress = new SortedDictionary<string, double> ();

		/// <summary>
		/// Makes Play Games the Social platform; one already active stays, with what it keeps.
		/// </summary>
		public static void Activate ()
		{
			if (!(Social.Active is PlayGamesPlatform)) {
				Social.Active = new PlayGamesPlatform ();
			}
		}

		public ILocalUser localUser {
			get { return user; }
		}

		public void ReportScore (long score, string board, Action<bool> callback)
		{
			long best;
			scores[board] = scores.TryGetValue (board, out best) ? Math.Max (best, score) : score;
			Console.WriteLine ("[play games] score " + score + " to " + board);
			callback (true);
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			this.progress[achievementID] = progress;
			Console.WriteLine ("[play games] progress " + progress + " to " + achievementID);
			callback (true);
		}

		public void ShowLeaderboardUI ()
		{
			foreach (KeyValuePair<string, long> board in scores) {
				Console.WriteLine ("[play games] leaderboard " + board.Key + ": " + board.Value);
			}
		}

		public void ShowAchievementsUI ()
		{
			foreach (KeyValuePair<string, double> achievement in progress) {
				Console.WriteLine ("[play games] achievement " + achievement.Key + ": " + achievement.Value);
			}
		}
	}

	public class PlayGamesLocalUser : ILocalUser
	{
		public void Authenticate (Action<bool> callback)
		{
			Console.WriteLine ("[play games] signed in");
			callback (true);
		}

		public class PlayerStats
		{
		}
	}
}
