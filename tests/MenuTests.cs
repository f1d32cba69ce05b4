// The splash and main menu jobs, through the example's scenes.
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
	[Fact]
	public void SplashOpensTheMenuAfterTwoSeconds()
	{
		Host.Start();
		// 1.8 seconds is 54 frames, with the splash still loaded. Six more frames make exactly two
		// seconds, and the menu must be loaded by the end of them.
		Run("wait 1.8");
		Assert.Equal("splash", PlayerLoop.loadedScene);
		Run("wait 0.2");
		Assert.Equal("mainMenu", PlayerLoop.loadedScene);
	}

	[Fact]
	public void PlayExitAndRestartOpenTheirScenes()
	{
		StartGame();
		Assert.Equal("gamePlay", PlayerLoop.loadedScene);
		// After play has started, restart must rebuild gamePlay with info back at (0, 1, 0) and
		// helper.isGamePlay false.
		Run("tap info", "tap restart");
		Assert.Equal("gamePlay", PlayerLoop.loadedScene);
		Assert.Equal(new Vector3(0, 1, 0), Position("info"));
		Assert.False(helper.isGamePlay);
		Run("tap exit");
		Assert.Equal("mainMenu", PlayerLoop.loadedScene);
	}

	[Fact]
	public void MusicAndSoundToggleTheirPreferenceAndIcon()
	{
		Host.Start();
		// The preferences start empty, so the first tap on each must store 1 and show the "on"
		// icon. The second tap must store 0 and show the "off" icon.
		Run("wait 2", "tap music", "tap sound");
		Assert.Equal(1, PlayerPrefs.GetInt("KEY_MUSIC"));
		Assert.Equal("music_on", GameObject.Find("music").GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(GameObject.Find("bgMusic").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("KEY_SOUND"));
		Assert.Equal("sound_on", GameObject.Find("sound").GetComponent<SpriteRenderer>().sprite.name);
		Run("tap music", "tap sound");
		Assert.Equal(0, PlayerPrefs.GetInt("KEY_MUSIC"));
		Assert.Equal("music_off", GameObject.Find("music").GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(GameObject.Find("bgMusic").GetComponent<AudioSource>().isPlaying);
		Assert.Equal("sound_off", GameObject.Find("sound").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Theory]
	[InlineData("leaderboard")]
	[InlineData("achievement")]
	[InlineData("rate")]
	public void OfflineButtonsShowTheDialogForASecond(string button)
	{
		Host.Start();
		// The dialog must stay at x 0 after 27 frames and be back at x -50 after 6 more, 1.1
		// seconds in all.
		Run("wait 2", "offline", "tap " + button);
		Assert.Equal(0, Position("internetDialog").x);
		Run("wait 0.9");
		Assert.Equal(0, Position("internetDialog").x);
		Run("wait 0.2");
		Assert.Equal(-50, Position("internetDialog").x);
	}

	[Fact]
	public void OnlineRateOpensTheStorePage()
	{
		Host.Start();
		Assert.Contains("Opening https://play.google.com/store/apps/details?id=" + helper.PACKAGE_NAME, Run("wait 2", "tap rate"));
	}

	[Fact]
	public void LeaderboardButtonSignsInThenPostsTheStoredScore()
	{
		// With Active cleared, Social falls back to the Local platform until a script activates
		// Play Games. The post during the splash must therefore print False, and the user must be
		// signed in by two seconds.
		Social.Active = null;
		PlayerPrefs.SetInt("score", 4321);
		Host.Start();
		Assert.Contains("PostToLeaderboard : False", Run("wait 2"));
		Assert.True(Social.localUser.authenticated);
		Assert.Contains("PostToLeaderboard : True", Run("tap play", "wait 0.1"));
		Assert.Contains(GameManager.LEADERBOARD_ID + ": 4321", Run("tap leaderboard"));
	}

	[Fact]
	public void BackLeavesTheGameThenQuits()
	{
		StartGame();
		// Back in the game must return to the menu. Back on the menu must quit.
		Run("back");
		Assert.Equal("mainMenu", PlayerLoop.loadedScene);
		Assert.False(PlayerLoop.quit);
		Run("back");
		Assert.True(PlayerLoop.quit);
	}

	[Fact]
	public void DraggedPressParksTheHighlightAndDoesNothing()
	{
		Host.Start();
		Run("wait 2");
		// Drives Input directly instead of using tap, so the pointer can move between press and
		// release.
		Vector3 at = Camera.main.WorldToScreenPoint(Position("play"));
		Input.Press(at);
		PlayerLoop.Frame(0.03f);
		Assert.Equal(2, Position("play_click").y);
		Assert.Equal(0, Position("play_click").x);
		// 100 pixels is about 2.08 world units, enough to leave the button. The highlight must go
		// back to x 20, and the release there must not load a scene.
		at.x += 100;
		Input.mousePosition = at;
		PlayerLoop.Frame(0.03f);
		Assert.Equal(20, Position("play_click").x);
		Input.Release(at);
		PlayerLoop.Frame(0.03f);
		Assert.Equal("mainMenu", PlayerLoop.loadedScene);
	}
}
