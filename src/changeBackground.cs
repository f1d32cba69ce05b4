/*
 * Shows the day or night background sprite according to the stored time-of-day preference,
 * treating an unset value as day.
 */
using UnityEngine;

public class changeBackground : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		if (PlayerPrefs.GetInt (helper.GAME_TIME, helper.GAME_DAY) == helper.GAME_DAY)
						GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("main_bg_day");
				else
						GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("main_bg_night");
	
	}
}
