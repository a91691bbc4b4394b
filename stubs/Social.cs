// Stand-in for Unity's Social API and the sign-in and achievements service behind it: the local
// player signs in at once, reports are kept in memory, and the two Show...UI calls print them to
// standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class LocalUser
	{
		public bool authenticated;

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}
	}

	public static class Social
	{
		public static LocalUser localUser = new LocalUser();
		public static readonly List<KeyValuePair<string, double>> achievements = new List<KeyValuePair<string, double>>();
		public static readonly List<KeyValuePair<string, long>> scores = new List<KeyValuePair<string, long>>();

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			achievements.Add(new KeyValuePair<string, double>(achievementID, progress));
			callback(true);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			scores.Add(new KeyValuePair<string, long>(board, score));
			callback(true);
		}

		public static void ShowAchievementsUI()
		{
			Console.WriteLine("Achievements: " + achievements.Count);
			foreach (KeyValuePair<string, double> achievement in achievements)
			{
				Console.WriteLine("  " + achievement.Key + " " + achievement.Value + "%");
			}
		}

		public static void ShowLeaderboardUI()
		{
			Console.WriteLine("Leaderboard scores: " + scores.Count);
			foreach (KeyValuePair<string, long> score in scores)
			{
				Console.WriteLine("  " + score.Key + " " + score.Value);
			}
		}

		internal static void Clear()
		{
			localUser = new LocalUser();
			achievements.Clear();
			scores.Clear();
		}
	}
}
