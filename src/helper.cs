/*
 * Static state shared across scenes: the play gate read by the wall spawner, and the day/night
 * preference key and its values.
 */
using UnityEngine;

public class helper : MonoBehaviour {

	public static bool isGamePlay = false;
	public static int GAME_NIGHT = 0,TOTAL_WALLS=3;
	public static string GAME_TIME = "time";
	public static int GAME_DAY = 1;
	public static string PACKAGE_NAME = "com.CyroTec.CountryBirds";
}
