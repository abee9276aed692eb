/*
 * Sets the main camera's aspect to 0.6 and raises static flags, which Audio reads and clears, for
 * when the camera music should play or pause.
 */
using UnityEngine;

public class AspectRatio : MonoBehaviour {

	public static bool AudioPlay=false;
	public static bool AudioStop;
	public static bool AudioStatus;
	
	void  Start (){
	
		Camera.main.aspect = 0.6f;
		AudioPlay = false;
		AudioStop = false;
		AudioStatus = false;
	}
	
	void  Update (){
		
		// AudioStatus latches, so play is requested once per start and pause is requested once per
		// pause.
		if(CountDown.gameStart && !AudioStatus && !PauseMenu.pause && !Audio_Mute.AudioMute){
			audio.enabled = true;
			AudioPlay = true;
			AudioStatus = true;
		}
		else if(PauseMenu.pause && AudioStatus){
			AudioStop = true;
			AudioStatus = false;
		}
		
		if(TimeLeft.FinallyGameOver){
			audio.Stop();
		}
	}
}
