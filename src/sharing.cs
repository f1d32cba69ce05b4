/*
 * Handles the share buttons with the same press, drag-cancel and release pattern as clickButton.
 * Twitter opens a login dialog when online. Facebook, when online, flags a share on
 * FacebookEventListener and posts a score message at once if a session is valid. In either case it
 * starts a three-second countdown in time, after which a login with read permissions is requested.
 * Taps made offline show internetDialog for one second.
 */
using UnityEngine;
using Prime31;

public class sharing : MonoBehaviour {


	public AudioSource ac;
	Vector3 pos;
	string strName;
	bool isClick = false;
	float dist;
	float posX;
	float posY;
	/// <summary>
	/// -1 means idle; while it is 0 or more it counts up to the Facebook login, and further
	/// Facebook taps are ignored.
	/// </summary>
	public float time = -1;
	float dialogShowtime = -1;

	/// <summary>
	/// Callback for the Facebook post: logs the error if there is one, otherwise the result.
	/// </summary>
	private void completionHandler( string error, object result )
	{
		if( error != null )
		{
			Debug.LogError( error );
		}
		else
		{
			Prime31.Utils.logObject( result );
		}
	}
	// Use this for initialization
	void Start () {
		strName = this.gameObject.name;
		
		gameObject.AddComponent<BoxCollider>();
		pos = this.transform.position;
		pos.z = pos.z - 0.2f;
		
		// Both social plugins are set up each time a share button loads.
		TwitterAndroid.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");	
		FacebookAndroid.init (true);	
	}
	
	// Update is called once per frame
	void Update ()
	{
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hitInfo = new RaycastHit();
		if (Input.GetMouseButtonDown (0) && Physics.Raycast (ray, out hitInfo, Mathf.Infinity) && hitInfo.collider.gameObject == this.gameObject) 
		{
			GameObject.Find (strName + "_click").transform.position = pos;
			posX = Input.mousePosition.x;
			posY = Input.mousePosition.y;
			isClick = true;
		}
		if(isClick)
		{
			dist = Mathf.Sqrt(Mathf.Pow(posX-Input.mousePosition.x,2) + Mathf.Pow(posY-Input.mousePosition.y,2));
			if(dist > 5)
			{
				isClick = false;
				GameObject.Find (strName + "_click").transform.position = new Vector3(20f,pos.y,0);
			}
		}
		
		// Runs only if the press began on this button and the pointer stayed within 5 pixels.
		if (Input.GetMouseButtonUp (0) && isClick && Physics.Raycast (ray, out hitInfo, Mathf.Infinity) && hitInfo.collider.gameObject == this.gameObject) 
		{			
			isClick = false;
			if(strName.Equals("twitter"))
			{
				GameObject.Find (strName + "_click").transform.position = new Vector3(20f,pos.y,0);
				if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ||
			Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
					postOnTwitter();
				}
				else
				{
					dialogShowtime = 0;
					setDialog(0);
				}
			}
			else if(strName.Equals("facebook") && time < 0)
			{
				GameObject.Find (strName + "_click").transform.position = new Vector3(20f,pos.y,0);
				if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ||
			Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
					// Setting time to 0 starts the countdown; the block at the end of Update
					// advances it.
					time = 0;
					time+= Time.deltaTime;
					FacebookAndroid.init (true);			
					FacebookEventListener.isShare = true;
					Debug.Log(" click FacebookAndroid.isSessionValid() "+FacebookAndroid.isSessionValid());

				if (!FacebookAndroid.isSessionValid())
					{
						time = 0;
						time+= Time.deltaTime;
					}
					else
					{

						// The message includes the score stored under "score", or 0 if it is
						// unset.
						Facebook.instance.postMessage("I just scored "+PlayerPrefs.GetInt("score",0)+" points in Country Bird, think you can beat me ?  https://play.google.com/store/apps/details?id=" + helper.PACKAGE_NAME, completionHandler);
					}
				}
				else
				{
					dialogShowtime = 0;
					setDialog(0);
				}
			}
	
		}
		if(dialogShowtime >= 0)
		{
			dialogShowtime += Time.deltaTime;
			if(dialogShowtime > 1)
			{
				dialogShowtime = -1;
				setDialog(-50);
			}
		}
		if(time >= 0)
		{
			time += Time.deltaTime;
			// After about 3 seconds the login is requested and time returns to -1, so the button
			// works again.
			if(time > 3)
			{
				time = -1;
				Debug.Log ("facebook_______________________");
				FacebookAndroid.loginWithReadPermissions(new string[] {"email","user_birthday"});
			}
		}
		
	}
	void setDialog(int pos)
	{
		Vector3 dialogPos;
		dialogPos = GameObject.Find ("internetDialog").transform.position;
		dialogPos.x = pos;
		GameObject.Find ("internetDialog").transform.position = dialogPos;
		
	}
	
	void postOnTwitter()
	{

		TwitterAndroid.showLoginDialog();
	}
}
