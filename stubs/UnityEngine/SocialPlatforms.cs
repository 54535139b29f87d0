// Stands in for the Unity engine: UnityEngine.Social and the UnityEngine.SocialPlatforms interfaces a platform plugin implements.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public enum UserScope
	{
		Global = 0
	}

	public enum TimeScope
	{
		AllTime = 2
	}

	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
		Texture2D image { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}

	public interface IScore
	{
		void ReportScore(Action<bool> callback);
		string leaderboardID { get; set; }
		long value { get; set; }
		string userID { get; }
		int rank { get; }
	}

	public interface ILeaderboard
	{
		void LoadScores(Action<bool> callback);
		string id { get; set; }
		UserScope userScope { get; set; }
		TimeScope timeScope { get; set; }
		IScore localUserScore { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}

namespace UnityEngine
{
	// Hands every call on to the active platform (set by the platform plugin on activation).
	// With none active, requests answer false and there is no local user.
	public static class Social
	{
		public static ISocialPlatform Active { get; set; }

		public static ILocalUser localUser
		{
			get { return Active == null ? null : Active.localUser; }
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (Active != null)
				Active.ReportScore(score, board, callback);
			else if (callback != null)
				callback(false);
		}

		public static void ShowAchievementsUI()
		{
			if (Active != null)
				Active.ShowAchievementsUI();
		}

		public static void ShowLeaderboardUI()
		{
			if (Active != null)
				Active.ShowLeaderboardUI();
		}
	}
}
