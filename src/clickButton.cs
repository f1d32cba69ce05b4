/*
 * Handles taps on menu buttons, each told apart by its GameObject name. Pressing a button moves
 * its "_click" highlight object onto it. Moving more than 5 pixels clears the highlight, and
 * releasing over the same button runs the action; music and sound toggle on release alone. Actions
 * load scenes, toggle stored audio settings, start play or open the social screens; when offline
 * they show internetDialog for one second through setDialog and dialogShowtime. Escape loads the
 * main menu or quits, depending on which scene objects exist.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
public class clickButton : MonoBehaviour {

	string strName;
	Vector3 pos;
	bool isClick;
	float dist;
	float posX;
	float posY;
	AudioSource ac;
	
	/// <summary>
	/// -1 means no dialog timer is running; 0 or more counts the seconds since the dialog was
	/// shown.
	/// </summary>
	float dialogShowtime = -1;
	// Use this for initialization
	void Start () 
	{
		ac = gameObject.GetComponent<AudioSource>();
		strName = this.gameObject.name;
		// Adds a 3D collider so the Physics.Raycast in Update can hit this button.
		gameObject.AddComponent<BoxCollider>();
		pos = this.transform.position;
		// The highlight sits 0.2 nearer the camera than the button, so it draws in front.
		pos.z = pos.z - 0.2f;
		
		if (strName.Equals ("music")) {
			// An unset KEY_MUSIC reads as 0, so music shows as off until it is turned on.
			if (PlayerPrefs.GetInt ("KEY_MUSIC") == 1)
				GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("music_on");
			else
				GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("music_off");
		} else if (strName.Equals ("sound")) {
			if (PlayerPrefs.GetInt ("KEY_SOUND") == 1)
				GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("sound_on");
			else
				GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("sound_off");
		} else if (strName.Equals ("leaderboard")) {

			// When online, the leaderboard button posts the score and authenticates through
			// GameManager as soon as it loads.
			if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ||
					Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
				GameManager.Instance.PostToLeaderboard();
				GameManager.Instance.Authenticate();
			}	

		}
	}
	/// <summary>
	/// Moves internetDialog sideways: x 0 shows it and -50 moves it out of view.
	/// </summary>
	void setDialog(int pos)
	{
		Vector3 dialogPos;
		dialogPos = GameObject.Find ("internetDialog").transform.position;
		dialogPos.x = pos;
		GameObject.Find ("internetDialog").transform.position = dialogPos;
		
	}

	// Update is called once per frame
	void Update ()
	{
		if(dialogShowtime >= 0)
		{
			dialogShowtime += Time.deltaTime;
			// After just over one second the dialog is moved away and the timer stops.
			if(dialogShowtime > 1)
			{
				dialogShowtime = -1;
				setDialog(-50);
			}
		}
			
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// In the game scene Escape returns to the main menu; in the menu, where "play" exists,
			// it quits.
			if(GameObject.Find ("backgroundTouch")!=null){
		  		Application.LoadLevel("mainMenu");
			}
			if(GameObject.Find ("play")!=null){
				Application.Quit();
			}
		}
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hitInfo = new RaycastHit();
		if (Input.GetMouseButtonDown (0) && Physics.Raycast (ray, out hitInfo, Mathf.Infinity) && hitInfo.collider.gameObject == this.gameObject) 
		{
			if(PlayerPrefs.GetInt("KEY_SOUND")==1)
			{
				ac.Play();
			}
			// "info" starts play as soon as it is pressed. It starts both bottom walls scrolling,
			// moves itself off screen, lets physics move "wobbi", and sets helper.isGamePlay,
			// which lets addWallInScreen spawn.
			if(strName.Equals("info"))
			{
				GameObject.Find ("bottomWall1").GetComponent<moveBackground>().SendMessage("startBackgroundMove");
				GameObject.Find ("bottomWall2").GetComponent<moveBackground>().SendMessage("startBackgroundMove");
				GameObject.Find ("info").transform.position = new Vector3(-100,0,-2);
				GameObject.Find("wobbi").rigidbody2D.isKinematic = false;
				helper.isGamePlay = true;
			}else if(strName.Equals("music") || strName.Equals("sound")){}else{
				// The press position is kept for the drag check below.
				posX = Input.mousePosition.x;
				posY = Input.mousePosition.y;
				GameObject.Find (strName + "_click").transform.position = pos;
				isClick = true;
			}
		}
		if(isClick)
		{
			// Moving more than 5 pixels from the press point cancels the highlight and the action,
			// treating it as a drag.
			dist = Mathf.Sqrt(Mathf.Pow(posX-Input.mousePosition.x,2) + Mathf.Pow(posY-Input.mousePosition.y,2));
			if(dist > 5)
			{
				isClick = false;
				// x 20 hides the highlight.
				GameObject.Find (strName + "_click").transform.position = new Vector3 (20f, pos.y, 0);
			}
		}

		// Music and sound skip the press check, so any release over them toggles.
		if (Input.GetMouseButtonUp (0) && (isClick || strName.Equals ("music") || strName.Equals ("sound")) && Physics.Raycast (ray, out hitInfo, Mathf.Infinity) && hitInfo.collider.gameObject == this.gameObject) {
			
			isClick = false;
			if (strName.Equals ("music")) {
				
					if (PlayerPrefs.GetInt ("KEY_MUSIC") == 1) {
						GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("music_off");
						PlayerPrefs.SetInt ("KEY_MUSIC", 0);
						GameObject.Find ("bgMusic").GetComponent<AudioSource> ().Pause ();
					} else {
						GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("music_on");
						PlayerPrefs.SetInt ("KEY_MUSIC", 1);
						GameObject.Find ("bgMusic").GetComponent<AudioSource> ().Play ();
					}
				
			} else if (strName.Equals ("sound")) {
					if (PlayerPrefs.GetInt ("KEY_SOUND") == 1) {
						GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("sound_off");
						PlayerPrefs.SetInt ("KEY_SOUND", 0);
					} else {
						GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("sound_on");
						PlayerPrefs.SetInt ("KEY_SOUND", 1);
					}
				
			} else {
				GameObject.Find (strName + "_click").transform.position = new Vector3 (20f, pos.y, 0);
				if (strName.Equals ("restart")) {
						// Cleared before reloading, so spawning waits for "info" again.
						helper.isGamePlay = false;
						Application.LoadLevel ("gamePlay");
				} else if (strName.Equals ("leaderboard")) {
						if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ||
								Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
							Social.ShowLeaderboardUI();
						} else {
								// Offline: shows the dialog and starts its one-second timer.
								dialogShowtime = 0;
								setDialog(0);
						}
				} else if (strName.Equals ("achievement")) {
						if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ||
								Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
							Social.ShowAchievementsUI();
						} else {
								dialogShowtime = 0;
								setDialog(0);
						}
				} else if (strName.Equals ("exit")) {
						Application.LoadLevel ("mainMenu");
				} else if (strName.Equals ("play")) {
						Application.LoadLevel ("gamePlay");
				} else if (strName.Equals ("rate")) {
						if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ||
								Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
							Application.OpenURL ("https://play.google.com/store/apps/details?id=" + helper.PACKAGE_NAME);
						} else {
								dialogShowtime = 0;
								setDialog(0);
						}
				}
			}
		}

	}

}
