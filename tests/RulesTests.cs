// The day streak and day/night rules of day, run by the splash scene, and the leaderboard post of
// GameManager.
using System;
using UnityEngine;
using Xunit;

public class RulesTests : HostTest
{
	[Theory]
	[InlineData(1, 2, 3)]
	[InlineData(0, 2, 2)]
	[InlineData(40, 2, 1)]
	[InlineData(800, 2, 1)]
	public void DayStreakGrowsOnConsecutiveDaysAndUnlocksAtThree(int daysAgo, int countBefore, int countAfter)
	{
		// Stores the last-visit date as separate day, month and year; for example, 1 day ago with
		// a count of 2 should give 3 and unlock the achievement, 0 days leaves 2, and 40 or 800
		// days resets to 1.
		DateTime before = DateTime.Now.AddDays(-daysAgo);
		PlayerPrefs.SetInt("preDay", before.Day);
		PlayerPrefs.SetInt("preMonth", before.Month);
		PlayerPrefs.SetInt("preYear", before.Year);
		PlayerPrefs.SetInt("dayCount", countBefore);
		Host.Start();
		// Gives the started scene a moment to apply the rules before the stored values are read.
		Run("wait 0.1");
		Assert.Equal(countAfter, PlayerPrefs.GetInt("dayCount"));
		Assert.Equal(countAfter >= 3 ? 1 : 0, PlayerPrefs.GetInt("ACHIEVEMENT_ID_THREE_DAYS"));
	}

	[Fact]
	public void DayOrNightFollowsTheClockAndBothUnlockTheAchievement()
	{
		double seconds = DateTime.Now.TimeOfDay.TotalSeconds;
		// 21600 seconds is 06:00 and 64801 is just past 18:00, so day runs from 06:00 through
		// 18:00:00.
		bool isDay = seconds >= 21600 && seconds < 64801;
		// Marks the other phase as already seen, so this start completes both.
		PlayerPrefs.SetInt(isDay ? "isNight" : "isDay", 1);
		Host.Start();
		Run("wait 0.1");
		Assert.Equal(isDay ? helper.GAME_DAY : helper.GAME_NIGHT, PlayerPrefs.GetInt(helper.GAME_TIME));
		Assert.Equal(1, PlayerPrefs.GetInt("ACHIEVEMENT_ID_DAY_AND_NIGHT"));
	}

	[Fact]
	public void LeaderboardPostFailsUntilSignedIn()
	{
		Social.Active = null;
		GameManager.Instance.PostToLeaderboard();
		GameManager.Instance.Authenticate();
		GameManager.Instance.PostToLeaderboard();
		// Expects one printed line per call, in call order.
		Assert.Equal(new[] { "PostToLeaderboard : False", "Authenticate : True", "PostToLeaderboard : True" }, Printed.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}
}
