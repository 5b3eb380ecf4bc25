// Stand-in for the Google Play Games plug-in, a sign-in service: a local player signs in at once, and the boards,
// achievements and saved games are kept here and printed when shown.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Prime31
{
	public enum GPGSnapshotConflictPolicy { MostRecentlyModified }

	public static class GPGManager
	{
		public static Action<string> authenticationSucceededEvent;
		public static Action<string> authenticationFailedEvent;
	}

	public static class PlayGameServices
	{
		public static bool signedIn;
		public static Dictionary<string, long> bestScores = new Dictionary<string, long>();
		public static List<string> achievements = new List<string>();
		public static Dictionary<string, byte[]> snapshots = new Dictionary<string, byte[]>();
		public static Dictionary<string, string> descriptions = new Dictionary<string, string>();

		public static bool isSignedIn()
		{
			return signedIn;
		}

		public static void authenticate()
		{
			signedIn = true;
			if (GPGManager.authenticationSucceededEvent != null)
				GPGManager.authenticationSucceededEvent("LocalPlayer");
		}

		public static void submitScore(string leaderboardId, long score, string scoreTag)
		{
			if (!bestScores.ContainsKey(leaderboardId) || bestScores[leaderboardId] < score)
				bestScores[leaderboardId] = score;
		}

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
			if (!achievements.Contains(achievementId))
				achievements.Add(achievementId);
		}

		/// <summary>
		/// Only logs the stored best score, or 0 when none was submitted, whereas the Play Games
		/// plug-in opens its leaderboard screen.
		/// </summary>
		public static void showLeaderboard(string leaderboardId)
		{
			long best;
			bestScores.TryGetValue(leaderboardId, out best);
			Debug.Log("Leaderboard " + leaderboardId + ": best score " + best);
		}

		public static void showAchievements()
		{
			Debug.Log("Achievements unlocked: " + string.Join(", ", achievements));
		}

		public static void saveSnapshot(string snapshotName, bool createIfMissing, byte[] data, string description, GPGSnapshotConflictPolicy conflictPolicy)
		{
			snapshots[snapshotName] = data;
			descriptions[snapshotName] = description;
		}

		public static void showSnapshotList(int maxSavedGamesToShow, string title, bool allowAddButton, bool allowDelete)
		{
			Debug.Log(title + " " + string.Join("; ", descriptions.Values));
		}

		public static void loadSnapshot(string snapshotName)
		{
			byte[] data;
			Debug.Log("Snapshot " + snapshotName + ": " + (snapshots.TryGetValue(snapshotName, out data) ? Encoding.UTF8.GetString(data) : "none"));
		}
	}
}
