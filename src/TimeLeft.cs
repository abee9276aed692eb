/*
 * Counts the race clock down one second at a time once CountDown.gameStart is set, shows it as
 * minutes and seconds, and sets GameOver at zero. Update schedules Timer one second ahead and
 * Timer sets timeFlag again, so no more than one tick is ever pending. Invoke runs on scaled time,
 * so the clock stops while Time.timeScale is 0.
 */
using UnityEngine;

public class TimeLeft : MonoBehaviour {
	
	public TextMesh GuiText;
	private int minute;
	private int second;
	public static int timeLeft = 30;
	public static bool GameOver;
	public static bool FinallyGameOver;
	public static bool AudioStatus;
	public static bool AudioPlay;
	public static bool AudioStop;
	public static bool AudioPause;
	public AudioClip DangerTime;
	private bool timeFlag = true;

		
	void Start () {
	
		AudioStatus = false;
		AudioPlay = false;
		AudioStop = false;
		AudioPause = false;
		
		// If neither mode is set, timeLeft keeps its earlier static value.
		if (ButtonAction.Mode_1)
		{
			timeLeft = 30;
		}
		else if (ButtonAction.Mode_2)
		{
			timeLeft = 60;
		}
		
		GameOver = false;
		FinallyGameOver = false;
	}
		
	void Update () {
		if(CountDown.gameStart)
		{	
		minute = timeLeft / 60;
		second = timeLeft % 60;
		
		if(timeFlag)
		{
			
		Invoke("Timer", 1);
		timeFlag = false;
		}
		
		if(timeLeft <= 5)
		{
			GetComponent<Animator>().SetBool("Blink", true);	
			GuiText.color = Color.red;
		}
		else 
		{
			GetComponent<Animator>().SetBool("Blink", false);
			GuiText.color = Color.green;
		}
		}
	}
	
	void OnGUI()
	{
		// Seconds are not padded, so 65 seconds shows as 1:5.
		GuiText.text = minute.ToString()+ ":" + second.ToString();
	}
	
	void Timer ()
	{
		if(timeLeft > 0)
		{
		timeLeft -= 1;
		}
		
		if(timeLeft <= 5 && !PauseMenu.pause && !Audio_Mute.AudioMute && !FinallyGameOver)
		{
			audio.enabled = true;
			audio.PlayOneShot(DangerTime, 1);
		}
		
		if(timeLeft == 0)
		{
			GameOver = true;
		}
		timeFlag = true;
	}
}
