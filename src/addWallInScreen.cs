/*
 * Spawns the wall obstacles that scroll past the player, picks one of four spawn patterns, and
 * slowly raises the difficulty. Start measures the screen in world units and counts plays. Update
 * waits on a timer and calls one spawner, but only while helper.isGamePlay is set and isGameOver
 * is clear. Four flags pick the pattern: single walls repeat until a random count is reached, then
 * the score on screen picks a continuous, zig-zag or shaped run, and single walls resume after it.
 * The spawners share posX, posY, gap and diffYPower, and each one sets checkMaxTime, the wait
 * before the next spawn.
 */
using UnityEngine;

public class addWallInScreen : MonoBehaviour {

	public Transform egg;
	public Transform wallTop;
	public Transform wallBottom;
	public Transform scoreLine;

	/// <summary>
	/// Nothing here sets this; while it is true, Update spawns nothing.
	/// </summary>
	public bool isGameOver=false;
	
	bool isPipeAddRandom = false;
	bool isPipeAddContinue = false;
	bool isPipeAddContinueWithZigZag = false;
	bool isPipeAddDiffShape = false;

	float posX;
	float posY;
	/// <summary>
	/// Vertical clearance added above and below the screen height when each wall pair is placed;
	/// the difficulty ramp scales it but clamps it at 2.5.
	/// </summary>
	float gap=2.5f;
	float posUpY;
	float posDownY;
	float setY;
	float width;
	float height;
	float diffY;
	float time;
	float wallCount=0;
	float diffYPower = 0.25f;
	/// <summary>
	/// maxTime is the wait between single walls; checkMaxTime is the wait in force now, starting at
	/// 4.5 seconds before the first wall.
	/// </summary>
	float maxTime = 2.5f;
	float checkMaxTime = 4.5f;
	float wallCountMax = 20;
	int single_wall_count = 0;
	int no_of_continue_pipe =5;
	int score;
	
	Vector3 wallPos;
	// Use this for initialization
	void Start ()
	{
		// Spawning stays off until a menu button sets helper.isGamePlay.
		helper.isGamePlay = false;
		isPipeAddRandom = true;
		
		// World position of the screen's top-right corner; its x sets the spawn x and its y is the
		// height that the wall offsets scale with.
		Vector3 v= Camera.main.ScreenToWorldPoint(new Vector3 (Screen.width,Screen.height, 0));
		
		// Walls appear a quarter further out than this x, so they enter from the right.
		posX = v.x *1.25f;
		Vector3 scorePos = GameObject.Find ("mainScore").transform.position;
		scorePos.x = - v.x*0.4f;
		GameObject.Find ("mainScore").transform.position = scorePos;
		posY = v.y;
		// Counts plays up to the 25th, then sets the achievement flag, after which counting stops.
		if (PlayerPrefs.GetInt("ACHIEVEMENT_ID_PLAY_COUNT",0) != 1) {
			int playCount = PlayerPrefs.GetInt("playCount", 0);
			playCount+=1;
			PlayerPrefs.SetInt("playCount", playCount);
			Debug.Log ("playTime : " + playCount);
			if(playCount>=25){
				PlayerPrefs.SetInt("ACHIEVEMENT_ID_PLAY_COUNT", 1);
			}
		}

	}
	void addWallsInScreen(){
		
		// Random vertical shift within ±posY*diffYPower; with posY 5 and 0.25 that is ±1.25.
		diffY = Random.Range(-posY*diffYPower,posY*diffYPower);
		posUpY = posY+gap+diffY;
		// With posY 5, gap 2.5 and diffY 0, the top wall sits at 7.5, the bottom at -3.5 and the
		// egg 8 above it at 4.5.
		posDownY = -gap-posY+diffY+4;
		
		wallPos = new Vector3(posX, posUpY, -1f);
		Instantiate(wallTop, wallPos, transform.rotation);
		wallPos = new Vector3(posX, posDownY+8, -1f);
		Instantiate(egg, wallPos, transform.rotation);
		wallPos = new Vector3(posX,posDownY, -1f);
		Instantiate(wallBottom, wallPos, transform.rotation);
		// The score line sits at y 0, at the same x as the walls.
		wallPos = new Vector3(posX,0, -1f);
		Instantiate(scoreLine, wallPos, transform.rotation);
		
	}
	/// <summary>
	/// Places no_of_continue_pipe pairs 1.5 apart at one height, with the top wall half a gap lower
	/// than in a single wall.
	/// </summary>
	void addWallsInScreenContinue(){
		
		diffY = Random.Range (-posY*diffYPower,posY*diffYPower);
		posUpY = posY+gap*0.5f+diffY;
		posDownY = -gap-posY + diffY;
		float posXX = posX;
		for (int i=0; i<no_of_continue_pipe; i++) {		
			wallPos = new Vector3 (posXX, posUpY, -1f);
			Instantiate (wallTop, wallPos, transform.rotation);		
			wallPos = new Vector3 (posXX, posDownY, -1f);
			Instantiate (wallBottom, wallPos, transform.rotation);
			wallPos = new Vector3 (posXX, 0, -1f);
			Instantiate (scoreLine, wallPos, transform.rotation);
			posXX+=1.5f;
		}
		
		
	}
	void addWallsInScreenContinueZigZag(){
		
		diffY = Random.Range (-posY*diffYPower,posY*diffYPower);
		posUpY = posY+gap+diffY;
		posDownY = -gap-posY + diffY;
		float posXX = posX;
		float dy = 1.5f;
		for (int i=0; i<no_of_continue_pipe; i++) {
		
			// Even-indexed pairs (0, 2, 4) are raised by dy, so the run alternates between 1.5 up
			// and level, with pairs 3 apart.
			if(i%2 == 0)
				wallPos = new Vector3 (posXX, posUpY+dy, -1f);
			else
				wallPos = new Vector3 (posXX, posUpY, -1f);
			Instantiate (wallTop, wallPos, transform.rotation);	
			
			if(i%2 == 0)
				wallPos = new Vector3 (posXX, posDownY+dy, -1f);
			else
				wallPos = new Vector3 (posXX, posDownY, -1f);
			Instantiate (wallBottom, wallPos, transform.rotation);
			wallPos = new Vector3 (posXX, 0f, -1f);
			Instantiate (scoreLine, wallPos, transform.rotation);
			
			
			posXX+=3f;
			
		}
	}
	/// <summary>
	/// Places count pairs 3 apart starting at posXX, moving both walls by dy per pair, and returns
	/// the x after the last pair so the next call carries the run on. Each pair adds one second to
	/// checkMaxTime, so a long shape delays the next spawn.
	/// </summary>
	float addWallsInScreenDiffShapeTopToBottom (int count, float posUpY,float posDownY,float posXX, float dy){
		for(int i=0;i<count;i++){
			checkMaxTime++;
			wallPos = new Vector3 (posXX, posUpY, -1f);
			Instantiate (wallTop, wallPos, transform.rotation);		
			wallPos = new Vector3 (posXX, posDownY, -1f);
			Instantiate (wallBottom, wallPos, transform.rotation);
			wallPos = new Vector3 (posXX, 0, -1f);
			Instantiate (scoreLine, wallPos, transform.rotation);			
			posXX+=3f;
			posUpY+=dy;
			posDownY+=dy;
		}
  return posXX;
	}
	
	void addWallsInScreenDiffShape(){
		
		diffY = Random.Range (-posY*diffYPower,posY*diffYPower);
		posUpY = posY+gap+diffY;
		posDownY = -gap-posY+diffY;
		float posXX = posX;

		// Shapes 0 to 3 can always be drawn; above a score of 125, shapes 4 to 6 join them.
		int randomN = Random.Range(0,4);

		if (score > 125) {
			randomN = Random.Range(0,7);
		}

		switch(randomN){
		case 0:
			// Shape 0 as offsets from the start height: 0, -1, -2, then -3, then -2, -1, 0, a V of
			// seven pairs.
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY,posDownY,posXX,-1f);
			posXX = addWallsInScreenDiffShapeTopToBottom(1,posUpY-3f,posDownY-3f,posXX,-1f);		
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY-2f,posDownY-2f,posXX,1f);
			break;
		case 1:
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY,posDownY,posXX,1f);
			posXX = addWallsInScreenDiffShapeTopToBottom(1,posUpY+3f,posDownY+3f,posXX,1f);		
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY+2f,posDownY+2f,posXX,-1f);
			break;
		case 2:
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY,posDownY,posXX,1f);
			posXX = addWallsInScreenDiffShapeTopToBottom(1,posUpY+3f,posDownY+3f,posXX,1f);		
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY+2f,posDownY+2f,posXX,-1f);
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY+1f,posDownY+1f,posXX,1f);
		
			break;
		case 3:
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY,posDownY,posXX,-1f);
			posXX = addWallsInScreenDiffShapeTopToBottom(1,posUpY-3f,posDownY-3f,posXX,-1f);		
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY-2f,posDownY-2f,posXX,1f);
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY-1f,posDownY-1f,posXX,-1f);
			break;
		case 4:
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY,posDownY,posXX,1f);
			posXX = addWallsInScreenDiffShapeTopToBottom(1,posUpY+3f,posDownY+3f,posXX,1f);		
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY+2f,posDownY+2f,posXX,-1f);
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY+1f,posDownY+1f,posXX,1f);
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY+2f,posDownY+2f,posXX,-1f);
			break;
		case 5:
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY,posDownY,posXX,-1f);
			posXX = addWallsInScreenDiffShapeTopToBottom(1,posUpY-3f,posDownY-3f,posXX,-1f);		
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY-2f,posDownY-2f,posXX,1f);
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY-1f,posDownY-1f,posXX,-1f);
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY-2f,posDownY-2f,posXX,1f);
			break;
		case 6:
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY,posDownY,posXX,1f);
			posXX = addWallsInScreenDiffShapeTopToBottom(1,posUpY+3f,posDownY+3f,posXX,1f);		
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY+2f,posDownY+2f,posXX,-1f);
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY+1f,posDownY+1f,posXX,1f);		
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY+2f,posDownY+2f,posXX,-1f);
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY+1f,posDownY+1f,posXX,1f);		
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY+2f,posDownY+2f,posXX,-1f);
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY+1f,posDownY+1f,posXX,1f);
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY+2f,posDownY+2f,posXX,-1f);
			posXX = addWallsInScreenDiffShapeTopToBottom(3,posUpY+1f,posDownY+1f,posXX,1f);
			break;
		}
		
		
	}
	// Update is called once per frame
	void Update () 
	{
	
		time+=Time.deltaTime;
		
		// time is reset after every spawn, so checkMaxTime measures the time since the previous
		// spawn.
		if (time > (checkMaxTime) && !isGameOver && helper.isGamePlay){

			if (isPipeAddRandom) {
				single_wall_count++;
				addWallsInScreen();
				// After a single wall the wait returns to maxTime, which the ramp below shortens.
				checkMaxTime = maxTime;
				
				isPipeAddContinue = false;
				isPipeAddContinueWithZigZag = false;
				isPipeAddDiffShape = false;
				
				// The bound is drawn again on each check, so the switch comes after 10 to 14
				// single walls; the int Random.Range excludes 15.
				if (single_wall_count >= Random.Range(10,15)) {
					isPipeAddRandom = false;
					// Reads the score from the on-screen text; int.Parse throws if that text is
					// not an integer.
					score = int.Parse(GameObject.Find ("scoreTextChange").GetComponent<TextMesh>().text);
					if(score < 50){
						isPipeAddContinue = true;
					}else if(score < 80){
						if (Random.Range(0,10) < 7) {
							isPipeAddContinue = true;		
						}else{
							isPipeAddContinueWithZigZag = true;
						}
					}else if(score > 80){
						if (Random.Range(0,10) < 4) {
							isPipeAddDiffShape = true;		
						}else if (Random.Range(0,10) < 7) {
							isPipeAddContinueWithZigZag = true;
						}else{
							isPipeAddContinue = true;
						}
					}else{
						isPipeAddRandom = true;
					}
				}
			}else if(isPipeAddContinue){
				
				addWallsInScreenContinue();

				// A run waits 5 seconds before the next spawn and sets single walls as the next
				// mode, with a fresh count.
				checkMaxTime = 5f;
				isPipeAddRandom = true;
				single_wall_count = 0;
				
			}else if(isPipeAddContinueWithZigZag){
				addWallsInScreenContinueZigZag();

				checkMaxTime = 5f;
				isPipeAddRandom = true;
				single_wall_count = 0;
				
			}else if(isPipeAddDiffShape){
				// Set before the call because each shaped pair adds a second; shape 0, with seven
				// pairs, leaves a wait of 9 seconds.
				checkMaxTime = 2f;
				addWallsInScreenDiffShape();
				isPipeAddRandom = true;
				single_wall_count = 0;
			}
			time=0;
			wallCount++;
			// The ramp runs every 21 spawns. maxTime drops by 0.2 to no less than 1.5, reached
			// after five rounds, and diffYPower grows 10% up to 0.75.
			if (wallCount>wallCountMax) {
				wallCount = 0;
				maxTime-=0.2f;
				diffYPower*=1.1f;
				// Starting from 2.5, 2.5 × 0.9 = 2.25 is clamped back up, so gap holds at 2.5.
				gap*=0.9f;
				if(gap < 2.5f){
					gap = 2.5f;
				}
				if(diffYPower >0.75){
					diffYPower = 0.75f;
				}
				if(maxTime < 1.5f){
					maxTime = 1.5f;
				}
			}
		}

	}

}
