/*
 * Tracks a streak of play on consecutive days and stores whether it is now day or night. The
 * streak uses the date saved at the last play; at three days it sets an achievement flag, after
 * which the streak is no longer tracked. The time of day is written under helper.GAME_TIME for
 * changeBackground, and once both a day play and a night play have been stored, another
 * achievement flag is set.
 */
using UnityEngine;
using System;

public class day : MonoBehaviour {
	
	int currentSeconds;
	int currentMinutes;
	int currentHours;
	/// <summary>
	/// Day covers these seconds since midnight, 6 × 3600 to 18 × 3600, that is 06:00 to 18:00
	/// inclusive.
	/// </summary>
	int DayTimeMin = 21600;
	int DayTimeMax = 64800;


	// Use this for initialization
	void Start () {

		if (PlayerPrefs.GetInt ("ACHIEVEMENT_ID_THREE_DAYS", 0) != 1) {
			int myDay = System.DateTime.Now.Day;
			int myMonth = System.DateTime.Now.Month;
			int myYear = System.DateTime.Now.Year;
			// On the first run these are 0, so the year test fails and the streak starts at 1.
			int preDay = PlayerPrefs.GetInt ("preDay", 0);
			int preMonth = PlayerPrefs.GetInt ("preMonth", 0);
			int preYear = PlayerPrefs.GetInt ("preYear", 0);
			int dayCount = PlayerPrefs.GetInt ("dayCount", 1);
			Debug.Log ("Count " + dayCount);
			Debug.Log ("Day : " + myDay + " , Month : " + myMonth + " , Year : " + myYear);
			Debug.Log ("preDay : " + preDay + " , preMonth : " + preMonth + " , preYear : " + preYear);
			if (preYear == myYear) {
				if (preMonth == myMonth) {
					if ((myDay - 1) == preDay) {
						dayCount = dayCount + 1;
					} else if (myDay != preDay) {
						dayCount = 1;
					}
				} else {
					// Across a month boundary, the streak grows only if the last play was on the
					// last day of the month before and today is the 1st; else it starts again.
					if (preMonth + 1 == myMonth && preDay == DateTime.DaysInMonth (preYear, preMonth) && myDay == 1) {
						dayCount = dayCount + 1;
					} else {
						dayCount = 1;
					}
				}

			} else {
				// New Year's Day continues the streak only if the last play was on 31 December.
				if (preMonth == 12 && myMonth == 1) {
					if (preDay == 31 && myDay == 1) {
						dayCount = dayCount + 1;
					} else {
						dayCount = 1;
					}
				} else {
					dayCount = 1;
				}
			}
			Debug.Log ("After Count " + dayCount);
			PlayerPrefs.SetInt ("dayCount", dayCount);		
			PlayerPrefs.SetInt ("preDay", myDay);
			PlayerPrefs.SetInt ("preMonth", myMonth);
			PlayerPrefs.SetInt ("preYear", myYear);
			// Example: plays on the 4th, 5th and 6th give counts of 1, 2 and 3, which sets the
			// flag.
			if (PlayerPrefs.GetInt ("dayCount", 0) >= 3) {
				PlayerPrefs.SetInt ("ACHIEVEMENT_ID_THREE_DAYS", 1);
			}
		}
		currentSeconds = int.Parse (DateTime.Now.ToString ("ss"));
		currentMinutes = int.Parse (DateTime.Now.ToString ("mm"));
		currentHours = int.Parse (DateTime.Now.ToString ("HH"));
		
		// Example: 07:30:15 gives 7×3600 + 30×60 + 15 = 27015, which is within the day range.
		currentSeconds = (currentHours * 60 * 60) + (currentMinutes * 60) + currentSeconds;
		
		if(currentSeconds >= DayTimeMin && currentSeconds <= DayTimeMax)
		{
			PlayerPrefs.SetInt(helper.GAME_TIME,helper.GAME_DAY);
			// Nothing here clears these flags, so they keep both kinds of play across sessions.
			PlayerPrefs.SetInt ("isDay", 1);
		}
		else
		{
			PlayerPrefs.SetInt(helper.GAME_TIME,helper.GAME_NIGHT);
			PlayerPrefs.SetInt ("isNight", 1);
		}
		if (PlayerPrefs.GetInt ("isDay", 0) == 1 && PlayerPrefs.GetInt ("isNight", 0) == 1) {
			PlayerPrefs.SetInt ("ACHIEVEMENT_ID_DAY_AND_NIGHT",1);
		}
		
		
		
	}
}
