// Stand-in for the Google Play Games plugin's sign-in and leaderboard service: its user signs in at
// once, and it keeps the best score per leaderboard id for the run.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static readonly PlayGamesPlatform instance = new PlayGamesPlatform();
		readonly Dictionary<string, long> scores = new Dictionary<string, long>();

		/// <summary>Makes the Play Games platform Social.Active.</summary>
		public static PlayGamesPlatform Activate()
		{
			Social.Active = instance;
			return instance;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (authenticated)
			{
				long best;
				if (!scores.TryGetValue(board, out best) || score > best) scores[board] = score;
			}
			callback(authenticated);
		}

		public void ShowLeaderboardUI()
		{
			Debug.Log("Play Games leaderboards:");
			foreach (KeyValuePair<string, long> score in scores)
				Debug.Log("  " + score.Key + ": " + score.Value);
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Play Games achievements: none reported");
		}
	}
}
