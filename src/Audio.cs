/*
 * Acts each frame on static request flags raised by Player, AspectRatio and CountDown, driving the
 * audio sources of four scene objects found by name. Each flag is cleared after it is acted on, so
 * a request runs once. While muted, all four sources are disabled and play requests are not
 * cleared, so they stay pending until unmuted.
 */
using UnityEngine;

public class Audio : MonoBehaviour {

	GameObject player,main_Camera,Time_Left,countDown;

	void  Start (){
	
		player = GameObject.Find("Player");
		main_Camera = GameObject.Find("Main Camera");
		Time_Left = GameObject.Find("Main Camera/Time GUI");
		countDown = GameObject.Find("CountDown");
	}
	
	void  Update (){
		
		if(Audio_Mute.AudioMute)
		{
			main_Camera.audio.enabled = false;
			player.audio.enabled = false;
			countDown.audio.enabled = false;
			Time_Left.audio.enabled = false;
		}
	
		if(Player.AudioPlay && !Audio_Mute.AudioMute){
			player.audio.Play();
			Player.AudioPlay = false;
		}
		
		if(Player.AudioStop){
			player.audio.Stop();
			Player.AudioStop = false;
		}
		
		if(Player.AudioPause){
			player.audio.Pause();
			Player.AudioPause = false;
		}
		
		if(AspectRatio.AudioPlay && !Audio_Mute.AudioMute){
			main_Camera.audio.Play();
			AspectRatio.AudioPlay = false;
		}
		
		if(AspectRatio.AudioStop){
			main_Camera.audio.Pause();
			AspectRatio.AudioStop = false;
		}
		
		if(CountDown.AudioPlay && !Audio_Mute.AudioMute){
			
			countDown.audio.Play();
			CountDown.AudioPlay = false;
		}
		
		if(CountDown.AudioPause){
			
			countDown.audio.Pause();
			CountDown.AudioPause = false;
		}
	}
}
