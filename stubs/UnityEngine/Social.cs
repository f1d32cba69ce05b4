// Stand-in for the Unity engine's social API: until a platform is activated, Active is a plain
// local one whose user is not signed in and whose calls do nothing.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		static ISocialPlatform active;

		public static ISocialPlatform Active
		{
			get { return active ?? (active = new Local()); }
			set { active = value; }
		}

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }

		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }

		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ReportScore(long score, string board, Action<bool> callback);

		void ShowLeaderboardUI();

		void ShowAchievementsUI();
	}

	public class Local : ISocialPlatform, ILocalUser
	{
		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return false; } }

		public void Authenticate(Action<bool> callback) { callback(false); }

		public void ReportScore(long score, string board, Action<bool> callback) { callback(false); }

		public void ShowLeaderboardUI() { }

		public void ShowAchievementsUI() { }
	}
}
