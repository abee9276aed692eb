/*
 * Runs the pre-race countdown. While countDown is set, the Animator plays the count, and play or
 * pause requests for its sound go to Audio through static flags. StartCount schedules DestroyIt
 * one second later; DestroyIt places the player at its start position, sets gameStart, stops the
 * count and hides this object.
 */
using UnityEngine;

public class CountDown : MonoBehaviour {

	public static bool countDown = false;
	public static bool gameStart;
	 
	GameObject player;
	public static bool AudioStatus;
	public static bool AudioPause;
	public static bool AudioPlay;
	
	void  Start (){
		
		gameStart = false;
		
		AudioStatus = false;
		AudioPause = false;
		
		player = GameObject.Find("Player");
	}
	
	void  Update (){
	
		if(countDown){
			GetComponent<Animator>().SetBool ("Count", true);
			
		}
		
		// AudioStatus latches, so play is requested once; it is cleared on pause, so resuming
		// requests play again.
		if(!AudioStatus && !PauseMenu.pause && countDown && !Audio_Mute.AudioMute){
			audio.enabled = true;
			AudioPlay = true;
			AudioStatus = true;
		}
		else if(AudioStatus && PauseMenu.pause && countDown){
			AudioPause = true;
			AudioStatus = false;
		}
	}
	
	void StartCount(){
		
		Invoke ("DestroyIt", 1.0f);
		
	}
	
	void DestroyIt(){
		
		player.transform.position = new Vector3(-0.75f,5f,0);
		
		gameStart = true;
		countDown = false;
		GetComponent<Animator>().SetBool ("Count", false);
		renderer.enabled = false;
		
	}
}
