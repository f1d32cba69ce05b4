// The game scene's jobs, through the example's gamePlay scene.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : HostTest
{
	/// <summary>
	/// Instantiate names each copy after its source plus "(Clone)", so this counts the wallTop
	/// clones now in the scene.
	/// </summary>
	static List<GameObject> Walls()
	{
		return PlayerLoop.objects.Where(o => o.name == "wallTop(Clone)").ToList();
	}

	[Fact]
	public void InfoStartsPlayAndWallsSpawnMoveAndGo()
	{
		StartGame();
		Run("tap info");
		// Tapping info must set both ground tiles moving left at 3.5 units a second and make wobbi
		// non-kinematic.
		Assert.Equal(-3.5f, GameObject.Find("bottomWall1").rigidbody2D.velocity.x);
		Assert.Equal(-3.5f, GameObject.Find("bottomWall2").rigidbody2D.velocity.x);
		Assert.False(GameObject.Find("wobbi").rigidbody2D.isKinematic);
		// 4.3 seconds is 129 frames and 0.4 seconds is 12 more, so the first wall must appear
		// between these two points.
		Run("wait 4.3");
		Assert.Empty(Walls());
		Run("wait 0.4");
		GameObject first = Assert.Single(Walls());
		float x = first.transform.position.x;
		Run("wait 1");
		// In one second (30 frames) the wall must move more than 4 units left.
		Assert.True(first.transform.position.x < x - 4);
		Run("wait 5");
		// Within five more seconds the wall must be destroyed and removed from the scene.
		Assert.DoesNotContain(first, PlayerLoop.objects);
		// Restart reloads the scene. No wall may appear for five seconds until info is tapped, and
		// then one must appear within three frames.
		Run("tap restart", "wait 5");
		Assert.Empty(Walls());
		Run("tap info", "wait 0.1");
		Assert.Single(Walls());
	}

	[Fact]
	public void SingleWallsGiveWayToFiveColumns()
	{
		StartGame();
		Run("tap info");
		HashSet<GameObject> seen = new HashSet<GameObject>();
		for (int frame = 0; frame < 45 * 30; frame++)
		{
			PlayerLoop.Frame(1 / 30f);
			// seen.Add is true only for a wall not met before, so laid holds the x of each wallTop
			// created in this frame.
			List<float> laid = Walls().Where(seen.Add).Select(o => o.transform.position.x).ToList();
			// Frames that create one wall or none are skipped. The first frame that creates two or
			// more must create exactly five, 1.5 units apart, with at least 15 walls seen counting
			// these five.
			if (laid.Count < 2) continue;
			Assert.True(seen.Count >= 15);
			Assert.Equal(5, laid.Count);
			for (int i = 1; i < 5; i++) Assert.Equal(1.5f, laid[i] - laid[i - 1], 3);
			return;
		}
		Assert.Fail("no five-column spawn in 45 s");
	}

	[Fact]
	public void OpeningsDoNotWidenAtTheFirstDifficultyStep()
	{
		StartGame();
		Run("tap info");
		HashSet<GameObject> seen = new HashSet<GameObject>();
		List<float> openings = new List<float>();
		for (int frame = 0; frame < 75 * 30; frame++)
		{
			PlayerLoop.Frame(1 / 30f);
			// Pairs each new egg with the single wallTop at the same x. Single throws if there is
			// no such wall or more than one.
			foreach (GameObject egg in PlayerLoop.objects.Where(o => o.name == "egg(Clone)" && seen.Add(o)))
				openings.Add(Walls().Single(o => o.transform.position.x == egg.transform.position.x).transform.position.y - egg.transform.position.y);
		}
		// Over 2250 frames there must be more than 21 eggs, and every vertical gap must equal the
		// first to three decimals.
		Assert.True(openings.Count > 21);
		Assert.All(openings, opening => Assert.Equal(openings[0], opening, 3));
	}

	[Fact]
	public void TwentyFifthGameSetsThePlayCountAchievement()
	{
		// Starting the count at 23, the game opened by StartGame must leave the achievement at 0,
		// and the reload by restart must set it to 1.
		PlayerPrefs.SetInt("playCount", 23);
		StartGame();
		Assert.Equal(0, PlayerPrefs.GetInt("ACHIEVEMENT_ID_PLAY_COUNT"));
		Run("tap restart", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("ACHIEVEMENT_ID_PLAY_COUNT"));
	}

	[Fact]
	public void BackgroundFollowsDayOrNight()
	{
		StartGame();
		// GAME_TIME is set after the scene is built, so only the following reload can pick it up.
		PlayerPrefs.SetInt(helper.GAME_TIME, helper.GAME_NIGHT);
		Run("tap restart", "wait 0.1");
		Assert.Equal("main_bg_night", GameObject.Find("background").GetComponent<SpriteRenderer>().sprite.name);
		PlayerPrefs.SetInt(helper.GAME_TIME, helper.GAME_DAY);
		Run("tap exit", "wait 0.1");
		Assert.Equal("main_bg_day", GameObject.Find("background").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void TwitterOpensTheLoginDialogOnline()
	{
		StartGame();
		// Host.Start sets the network online, so the first tap goes straight to the Twitter login.
		Assert.Contains("Twitter: login dialog opened", Run("tap twitter"));
		Run("offline", "tap twitter");
		Assert.Equal(0, Position("internetDialog").x);
	}

	[Fact]
	public void FacebookAsksForLoginThenPostsTheStoredScore()
	{
		PlayerPrefs.SetInt("score", 77);
		StartGame();
		// The first tap must not post anything within 2.8 seconds, but it must set isShare and
		// then ask for login within 0.3 seconds more. The second tap must post the stored score of
		// 77.
		Assert.DoesNotContain("posted", Run("tap facebook", "wait 2.8"));
		Assert.True(FacebookEventListener.isShare);
		Assert.Contains("Facebook: login asking for email, user_birthday", Run("wait 0.3"));
		Assert.Contains("I just scored 77 points", Run("tap facebook"));
	}

	[Fact]
	public void StopMessagesFreezeAWallAndTheGround()
	{
		StartGame();
		// 4.6 seconds is 138 frames, past the point where the first wall appears.
		Run("tap info", "wait 4.6");
		GameObject wall = Walls()[0];
		// SendMessage here finds the method by reflection, private ones too, on every behaviour of
		// the object.
		wall.GetComponent<wallMoveMent>().SendMessage("stopWallMove");
		GameObject.Find("bottomWall1").GetComponent<moveBackground>().SendMessage("stopBackgroundMove");
		Vector3 wallAt = wall.transform.position, groundAt = Position("bottomWall1");
		Run("wait 1");
		Assert.Equal(wallAt, wall.transform.position);
		Assert.True(wall.rigidbody2D.isKinematic);
		Assert.Equal(groundAt, Position("bottomWall1"));
	}

	[Fact]
	public void GroundTilePastTheLeftEdgeComesBackAtTheRight()
	{
		StartGame();
		// At 3.5 units a second, 153 frames move a tile about 17.85 units left. A position between
		// 16.5 and 17.52 shows that it was moved back to the right.
		Run("tap info", "wait 5.1");
		Assert.InRange(Position("bottomWall1").x, 16.5f, 17.52f);
		Assert.Equal(-9, Position("bottomWall1").y);
	}
}
