/*
 * Runs the in-game pause overlay. Escape, the pause button or a focus change stops time through
 * Time.timeScale and sets the static pause flag, and OnGUI shows the textures for the running or
 * the paused state. A paused button works in two steps: a touch that begins on its normal texture
 * swaps in its pressed twin, and a touch that ends over that twin resumes, retries or returns to
 * MainMenu. Nothing here reacts once TimeLeft.FinallyGameOver is set.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {
	
	public GUITexture Pause;
	public GUITexture Play_1;
	public GUITexture Play_2;
	public GUITexture Retry_1;
	public GUITexture Retry_2;
	public GUITexture Home_1;
	public GUITexture Home_2;
	public GUITexture BackBG;
	public GUITexture PauseBG;	
	private bool buttonPress = false;
	
	private Touch touch;
	private bool flag=true;
	
	public static bool pause = false;
	
	void Start () {
		
		// The static keeps its value across level loads, so a retry or a trip to the menu would
		// otherwise start paused.
		pause = false;
	}
	
	void Update () {
		
	if(Input.GetKeyDown(KeyCode.Escape))
		{
			if (pause == false)
			{
				Time.timeScale = 0;
			}
			else 
			{
				Time.timeScale = 1;
			}
			pause = !pause;
}
		}
	
	void OnGUI()
	{
		if(!pause && !TimeLeft.FinallyGameOver)
		{
			BackBG.enabled = false;
			PauseBG.enabled = false;
			Play_1.enabled = false;
			Play_2.enabled = false;
			Retry_1.enabled = false;
			Retry_2.enabled = false;
			Home_1.enabled = false;
			Home_2.enabled = false;
			Pause.enabled = true;
		
		if (Input.touchCount>0)
		{
			touch = Input.GetTouch(0);
			
			if (touch.phase == TouchPhase.Began && Pause.HitTest(touch.position))
			{
				Time.timeScale = 0;
				pause = true;
			}
			}
			}
		
		if(pause && !TimeLeft.FinallyGameOver)
		{
			Pause.enabled = false;
			BackBG.enabled = true;
			PauseBG.enabled = true;
			// Keeps the normal textures hidden while one button shows its pressed twin.
			if (buttonPress == false)
			{
			Play_1.enabled = true;
			Retry_1.enabled = true;		
			Home_1.enabled = true;
			}
			
			if (Input.touchCount>0)
			{
			touch = Input.GetTouch(0);
			
			if (touch.phase == TouchPhase.Began)
			{
				if (Play_1.HitTest(touch.position))
				{	Play_1.enabled = false;
					Play_2.enabled = true;
					buttonPress = true;
				}
				else if (Home_1.HitTest(touch.position))
				{
					Home_1.enabled = false;
					Home_2.enabled = true;
					buttonPress = true;
				}
				else if (Retry_1.HitTest(touch.position))
				{
					Retry_1.enabled = false;
					Retry_2.enabled = true;
					buttonPress = true;
				}
			}
			
			if(touch.phase == TouchPhase.Ended)
			{
				if (Play_2.HitTest(touch.position))
				{
					Play_1.enabled = true;
					Play_2.enabled = false;
					Time.timeScale = 1;
					pause = false;
					buttonPress = false;
				}
				else if(Home_2.HitTest(touch.position) && flag)
				{
					Home_1.enabled = true;
					Home_2.enabled = false;
					buttonPress = false;
					// flag stops a second touch from queuing another load before the scene
					// changes.
					Application.LoadLevel ("MainMenu");
					flag = false;

				}
				else if (Retry_2.HitTest(touch.position))
				{
					Retry_1.enabled = true;
					Retry_2.enabled = false;
					buttonPress = false;
					// The passed-car count is static, so it is cleared before the level reloads.
					Enemy.CarPassed = 0;
					Application.LoadLevel (Application.loadedLevel);
				}
			}
			}
		}
	}
	void OnApplicationFocus(bool pauseStatus) 
	{
		// Unity calls this when focus is gained and when it is lost, and the argument is ignored,
		// so either change pauses the game.
		pause = true;
		Time.timeScale = 0;
	}
}
