/*
 * Fixes the camera aspect at 0.6 and keeps this object's audio enabled only while not muted.
 */
using UnityEngine;

public class AspectRatio_Menu : MonoBehaviour {
	
	void  Start (){
	
		Camera.main.aspect = 0.6f;
	}
	
	void  Update (){
		
		if(!Audio_Mute.AudioMute){
			audio.enabled = true;
		}
		else if(Audio_Mute.AudioMute){
			audio.enabled = false;
		}
	}
}
