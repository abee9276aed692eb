/*
 * Moves the player car up a looping three-segment road and handles its contacts with enemy cars.
 * Update sets the speed, makes the camera follow, recycles road segments and spawns the first
 * enemy. Taps are stored in ButtonPress and used up by FixedUpdate, which flips the car between
 * two lanes and sets TriggerButtonCheck for that physics step, so the collision handlers can tell
 * a lane change from plain contact. TriggerExit is false while touching another body, which stops
 * acceleration and lane steering. The TimeLeft flags drive the final slowdown.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	
	private GameObject cameraMain;
	private GameObject switchPoint;
	private float Road_Width;
	private bool Switch_1;
	private bool Switch_2;
	private bool Switch_3;
	private bool HeadOn;
	private bool SideWay;
	private bool ButtonPress;
	private bool TriggerButtonCheck = false;
	private Vector2 amtToMove;
	public GameObject Road_1;
	public GameObject Road_2;
	public GameObject Road_3;
	public TextMesh speedText;
	public GameObject enemy;
	public GameObject CollisionSparks;
	public static bool AudioPlay = false;
	public static bool AudioStop = false;
	public static bool AudioPause = false;
	public static bool AudioStatus = false;
	private bool TriggerExit = true;
	public static float playerSpeed = 0;
	private bool flag = true;
	private float xPosition = -0.75f;
	
	void Start () {
		
		Enemy.CarPassed = 0;
		
		playerSpeed = 0;
		cameraMain = GameObject.Find ("Main Camera");
		switchPoint = GameObject.Find ("Main Camera/SwitchPoint");
		// Half the gap between neighbouring segments. With segments at y 0, 10 and 20 it is 5, so
		// a jump of 6 times it moves a segment up 30, just past the third one.
		Road_Width = (Road_2.transform.position.y - Road_1.transform.position.y)/2;
		
		CollisionSparks.particleEmitter.emit = false;
		
		AudioPlay = false;
		AudioPause = false;
		AudioStop = false;
		AudioStatus = false;
	}
	
	void Update () {
		
		if(CountDown.gameStart)	
		{	
			if (Input.GetMouseButtonDown(0) && !PauseMenu.pause)
			{	
				ButtonPress = true;
			}
			if (TimeLeft.GameOver == true)
			{
				// After time runs out the car slows by 4 units per second until the clamp below
				// ends the game.
				playerSpeed -= 4 * Time.deltaTime;
			}
			if(TriggerExit && TimeLeft.GameOver == false)
			{
				// Acceleration of 2.5 units per second applies only while the car touches nothing.
				playerSpeed += 2.5f * Time.deltaTime;
			}
			if(playerSpeed < 0 && TimeLeft.GameOver == true)
			{
				playerSpeed = 0;
				TimeLeft.FinallyGameOver = true;
				audio.Stop();
			}
			cameraMain.transform.position = new Vector3(cameraMain.transform.position.x, transform.position.y + 4, cameraMain.transform.position.z);
			RoadRepeater();
			
			if(flag)
			{
				flag = false;
					// Runs once: the first enemy spawns three seconds after the race starts.
					Invoke("EnemyInvoker", 3);
			}
			// Sound is requested only during contact, when unpaused and unmuted. AudioStatus stops
			// the request from repeating every frame.
			if(!AudioStatus && !PauseMenu.pause && !TriggerExit && !Audio_Mute.AudioMute)
			{
				audio.enabled = true;
				AudioPlay = true;
				AudioStatus = true;
			}
			else if(AudioStatus && PauseMenu.pause && !TriggerExit)
			{
				AudioPause = true;
				AudioStatus = false;
			}
		}
	}
	
	void FixedUpdate () 
	{
		// Cleared every step, so a tap counts as a lane change only during the physics step that
		// used it.
		TriggerButtonCheck = false;
		Vector2 location = new Vector2();
		if(CountDown.gameStart)
		{
		if (ButtonPress && !TimeLeft.FinallyGameOver)
		{
			location.x = xPosition;
			// Targets the opposite lane. xPosition starts at -0.75, so the first tap moves the car
			// to 0.75 and the next one back to -0.75.
			location.x = -location.x;
			xPosition = -xPosition;
			ButtonPress = false;
			TriggerButtonCheck = true;
		}
		else
		{
			location = rigidbody2D.position;
			location.x = xPosition;
		}
		amtToMove = new Vector2(location.x, playerSpeed*Time.deltaTime);
		if(TriggerExit ==true)
		{
		rigidbody2D.MovePosition(new Vector2(amtToMove.x, rigidbody2D.position.y + amtToMove.y));
		}
		else if(TriggerExit == false)
		{
		// During contact only the forward motion applies, and the collision handlers set x.
		rigidbody2D.MovePosition(new Vector2(rigidbody2D.position.x, rigidbody2D.position.y + amtToMove.y));
		}
		}
	}
	
	void RoadRepeater ()
	{
		// A segment moves only once its top passes below the switch point. The Switch flags stop
		// the same segment from being moved twice in a row.
		if (Road_1.transform.position.y + Road_Width <= switchPoint.transform.position.y && Switch_1 == false)
		{
			Vector3 Road_1_Pos = Road_1.transform.position;
			Road_1_Pos.y = Road_1_Pos.y + 6 * Road_Width;
			Road_1.transform.position = Road_1_Pos;
			Switch_1 = true;
			Switch_2 = false;
			Switch_3 = false;
		}
		else if(Road_2.transform.position.y + Road_Width <= switchPoint.transform.position.y && Switch_2 == false)
		{
			Vector3 Road_2_Pos = Road_2.transform.position;
			Road_2_Pos.y = Road_2_Pos.y + 6 * Road_Width;
			Road_2.transform.position = Road_2_Pos;
			Switch_1 = false;
			Switch_2 = true;
			Switch_3 = false;
		}
		else if(Road_3.transform.position.y + Road_Width <= switchPoint.transform.position.y && Switch_3 == false)
		{
			Vector3 Road_3_Pos = Road_3.transform.position;
			Road_3_Pos.y = Road_3_Pos.y + 6 * Road_Width;
			Road_3.transform.position = Road_3_Pos;
			Switch_1 = false;
			Switch_2 = false;
			Switch_3 = true;
		}
	}
	
	void EnemyInvoker()
	{
		// Spawns in the left lane at the top edge of the orthographic view.
		Vector3 Enemy_Pos = new Vector3 (-0.75f, cameraMain.transform.position.y + Camera.main.orthographicSize, 0);
		Instantiate(enemy, Enemy_Pos, Quaternion.identity);
	}
	
	void OnCollisionEnter2D (Collision2D other)
	{
		TriggerExit = false;
		Enemy.collisionExit=false;
	}
	
	void OnCollisionStay2D (Collision2D other)
	{
		TriggerExit = false;
		Enemy.collisionExit = false;
		
		// HeadOn means the player's top is at or below the other car's bottom, so the player is
		// directly behind it. Any other overlap counts as side contact.
		if(gameObject.collider2D.bounds.max.y <= other.gameObject.collider2D.bounds.min.y)
		{	
			HeadOn = true;
			SideWay = false;
		}
		else if(gameObject.collider2D.bounds.max.y >= other.gameObject.collider2D.bounds.min.y)
		{
			HeadOn = false;
			SideWay = true;
		}
		if(!TimeLeft.GameOver)
		{
			if(gameObject.collider2D.bounds.max.y <= other.gameObject.collider2D.bounds.min.y)
			{	
				Vector2 location = rigidbody2D.position;
				// Parks the player directly behind the other car, one car length below its centre
				// and in its lane, then matches that car's speed.
				location.y = other.gameObject.rigidbody2D.position.y - other.gameObject.collider2D.bounds.size.y;
				location.x = other.gameObject.rigidbody2D.position.x;
				rigidbody2D.position = location;
				HeadOn = true;
				SideWay = false;
			}
			else if(gameObject.collider2D.bounds.max.y >= other.gameObject.collider2D.bounds.min.y)
			{
				Vector2 location = rigidbody2D.position;
				location.y = rigidbody2D.position.y ;
				location.x = rigidbody2D.position.x;
				rigidbody2D.position = location;
				HeadOn = false;
				SideWay = true;
			}
			if(HeadOn && TriggerButtonCheck== false)
			{
			CollisionSparks.particleEmitter.emit = true;
			Vector3 CollisionPos = CollisionSparks.transform.position;
			CollisionPos.x = (other.gameObject.rigidbody2D.position.x + rigidbody2D.position.x)/2;
			CollisionPos.y = (other.gameObject.rigidbody2D.position.y + rigidbody2D.position.y)/2;
			CollisionSparks.transform.position = CollisionPos;
			playerSpeed = other.gameObject.rigidbody2D.velocity.y;
			}
			else if(SideWay && TriggerButtonCheck == false)
			{
			CollisionSparks.particleEmitter.emit = true;
			Vector3 CollisionPos = CollisionSparks.transform.position;
			CollisionPos.x = (other.gameObject.rigidbody2D.position.x + rigidbody2D.position.x)/2;
			CollisionPos.y = (other.gameObject.rigidbody2D.position.y + rigidbody2D.position.y)/2;
			CollisionSparks.transform.position = CollisionPos;
			// Side contact cuts speed by 50 per second but never below 2 more than the other car,
			// so the player keeps edging past.
			playerSpeed -= 50 * Time.deltaTime;
			if(playerSpeed < other.gameObject.rigidbody2D.velocity.y + 2)
			{
				playerSpeed = other.gameObject.rigidbody2D.velocity.y + 2;
			}
			}
		}
		// A lane change during contact moves the player to the mirror of the other car's x, which
		// is the lane that car is not in.
		if(HeadOn && TriggerButtonCheck ==true)
		{
			Vector2 location = rigidbody2D.position;
			location.x = -other.gameObject.rigidbody2D.position.x;
			playerSpeed = other.gameObject.rigidbody2D.velocity.y;
			rigidbody2D.position = location;
			HeadOn = false;
		}
		else if(SideWay && TriggerButtonCheck == true)
		{
			Vector2 location = rigidbody2D.position;
			location.x = -other.gameObject.rigidbody2D.position.x;
			rigidbody2D.position = location;
			SideWay = false;
		}
	}
	
	void OnCollisionExit2D (Collision2D other)
	{	
		AudioStatus = false;
		audio.enabled = true;
		AudioStop = true;
		AudioPause = false;
		AudioPlay = false;
		TriggerExit = true;
		// On separation the player is lined up with the lane of the car it touched.
		if(HeadOn)
		{
			Vector2 location = rigidbody2D.position;
			location.x = other.gameObject.rigidbody2D.position.x;
			rigidbody2D.position = location;
		}
		else if(SideWay)
		{
			Vector2 location = rigidbody2D.position;
			location.x = other.gameObject.rigidbody2D.position.x;
			rigidbody2D.position = location;
			Enemy.collisionExit = false;
		}
		CollisionSparks.particleEmitter.emit = false;
		HeadOn = false;
		SideWay = false;
	}
	
	void OnGUI()
	{
		// The shown speed is truncated and then scaled. A playerSpeed of 10.5 gives 31.5, which
		// truncates to 31 and shows as 93.
		int Current_Speed = (int)(playerSpeed * 3) *3; 
		speedText.text = Current_Speed.ToString();
	}
}
