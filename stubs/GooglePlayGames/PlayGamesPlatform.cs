// Stand-in for Google Play Games services (sign-in, leaderboards, achievements, saved games), the
// part GPlaySkripta calls. Nothing is sent anywhere: scores, achievements and the saved game are
// kept in memory. Sign-in succeeds only when the host has said which account the player picks.
using System;
using System.Collections.Generic;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		/// <summary>The account the player picks in the sign-in dialog; null: the player picks none.</summary>
		public static string accountToPick;

		public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();

		string account;
		public readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
		public readonly List<string> unlockedAchievements = new List<string>();
		public readonly List<string> shownLeaderboards = new List<string>();
		readonly Dictionary<string, byte[]> savedGames = new Dictionary<string, byte[]>();

		/// <summary>A fresh service, as on a new device.</summary>
		public static void Reset()
		{
			Instance = new PlayGamesPlatform();
			accountToPick = null;
		}

		public void Authenticate(Action<bool> callback)
		{
			account = account ?? accountToPick;
			callback(account != null);
		}

		public bool IsAuthenticated() { return account != null; }

		public void SignOut() { account = null; }

		public void ReportScore(long score, string leaderboardId, Action<bool> callback)
		{
			if (account == null)
			{
				callback(false);
				return;
			}
			long best;
			if (!bestScores.TryGetValue(leaderboardId, out best) || score > best) bestScores[leaderboardId] = score;
			callback(true);
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			if (account != null) shownLeaderboards.Add(leaderboardId);
		}

		public void UnlockAchievement(string achievementId, Action<bool> callback)
		{
			if (account != null && !unlockedAchievements.Contains(achievementId)) unlockedAchievements.Add(achievementId);
			callback(account != null);
		}

		public void SaveGame(string name, byte[] data, Action<bool> callback)
		{
			if (account != null) savedGames[account + "/" + name] = data;
			callback(account != null);
		}

		/// <summary>Answers the saved bytes, or null when signed out or nothing is saved.</summary>
		public void LoadGame(string name, Action<byte[]> callback)
		{
			byte[] data = null;
			if (account != null) savedGames.TryGetValue(account + "/" + name, out data);
			callback(data);
		}
	}
}
