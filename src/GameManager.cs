using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Signs the player in to Play Games and posts the stored score to the game's leaderboard.
/// </summary>
public class GameManager {

	public static readonly GameManager Instance = new GameManager();
	public const string LEADERBOARD_ID = "leaderboard_best_score";

	public void Authenticate ()
	{
		PlayGamesPlatform.Activate();
		Social.localUser.Authenticate((bool success) => {
			Debug.Log ("Authenticate : " + success);
		});
	}

	/// <summary>
	/// Reports the stored score, the one the Facebook share posts.
	/// </summary>
	public void PostToLeaderboard ()
	{
		Social.ReportScore(PlayerPrefs.GetInt("score", 0), LEADERBOARD_ID, (bool success) => {
			Debug.Log ("PostToLeaderboard : " + success);
		});
	}
}
