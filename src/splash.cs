using UnityEngine;

/// <summary>
/// Shows the splash scene, then loads the main menu.
/// </summary>
public class splash : MonoBehaviour {
	/// <summary>
	/// Starts above 0 so the timer in Update runs.
	/// </summary>
	float time=0.1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(time>0){
			time+=Time.deltaTime;
			if(time>2){
				// A negative value stops the timer, so the menu loads only once.
				time=-10;
				Application.LoadLevel("mainMenu");
			}
		}
	}
}
