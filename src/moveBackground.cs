using UnityEngine;

/// <summary>
/// Scrolls a ground tile left and wraps it around to form an endless strip.
/// </summary>
public class moveBackground : MonoBehaviour
{
	float posX;
	// Use this for initialization
	void Start () 
	{
		gameObject.AddComponent<BoxCollider2D>();
	}

	// Update is called once per frame
	void Update () 
	{	
		// Once past -17.35, the tile jumps to 17.52 and rejoins the far end; y and z are reset
		// each time.
		if(transform.position.x < -17.35f)
		{
			transform.position = new Vector3(17.52f , -9f , -2);
		}
	}

	void startBackgroundMove()
	{

		rigidbody2D.velocity = new Vector2(-3.5f ,0);
	}
	
	void stopBackgroundMove()
	{
		rigidbody2D.velocity = new Vector2(0 ,0);
	}
}
