// Stand-in for the Google Play Games plug-in (a sign-in service, not rebuilt): once activated it is
// Unity's active social platform, prints each call with its values and answers the callback with true.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser => this;

		public void Authenticate(Action<bool> callback)
		{
			Console.WriteLine("play games: sign-in");
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine($"play games: achievement {achievementID} {progress}");
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine($"play games: score {score} to {board}");
			callback(true);
		}

		public void ShowAchievementsUI() => Console.WriteLine("play games: achievements shown");

		public void ShowLeaderboardUI() => Console.WriteLine("play games: leaderboard shown");
	}
}
