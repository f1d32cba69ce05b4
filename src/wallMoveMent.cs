/*
 * Moves this object left at constant speed, destroys it once its x falls below a cutoff derived
 * from screen size, and can halt it.
 */
using UnityEngine;

public class wallMoveMent : MonoBehaviour {
	
	private float posX;
	
	void Start () {
		rigidbody2D.velocity = new Vector2 (-4.5f, 0);
		Vector3 screenSize;
		screenSize = Camera.main.ScreenToWorldPoint(new Vector3 (Screen.width, Screen.height, 0));
		// The cutoff is the negated world x of the top-right screen corner, times 1.5; a corner at
		// x 6 gives -9.
		posX = -screenSize.x * 1.5f;
	}
	
	void Update () {
		
		if (this.transform.position.x < posX) {
			Destroy(gameObject);
		}
		
	}

	void stopWallMove (){
		rigidbody2D.velocity = new Vector2(0,0);
		rigidbody2D.isKinematic = true;
	}

}
