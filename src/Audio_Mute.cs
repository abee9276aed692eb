/*
 * Shows one of two mute-toggle textures and flips the shared AudioMute flag from first-finger
 * touches; the audio scripts read that flag every frame.
 */
using UnityEngine;

public class Audio_Mute : MonoBehaviour {
	
	public GUITexture Audio_1;
	public GUITexture Audio_2;
	
	public static bool AudioMute;
	public static bool Audio_1_Ended;
	public static bool Audio_2_Ended = true;
	
	public static bool flag_Audio1 = true;
	public static bool flag_Audio2;
	
	Touch touch;

	void OnGUI() {

		if(AudioMute)
		{
			Audio_2.enabled = true;
			Audio_1.enabled = false;
		}
		else if(!AudioMute)
		{
			Audio_2.enabled = false;
			Audio_1.enabled = true;
		}
		
		if (Input.touchCount > 0){
			
			touch = Input.GetTouch(0);
			
			if(touch.phase == TouchPhase.Began){
				
				// A press flips the state, but only when the matching *_Ended flag allows it.
				// Those flags change only on release, so after muting, the press that unmutes is
				// accepted only once the finger has lifted over the button. One touch therefore
				// cannot toggle twice.
				if(Audio_1.HitTest(touch.position) && Audio_2_Ended){
					
					AudioMute = true;
					
				}
				else if(Audio_2.HitTest(touch.position) && Audio_1_Ended){
					
					AudioMute = false;
					
				}
			}
			
			else if(touch.phase == TouchPhase.Ended){
				
				if(Audio_1.HitTest(touch.position) && Audio_2.enabled){
					
					Audio_1_Ended = true;
					Audio_2_Ended = false;
					
					flag_Audio1 = false;
					flag_Audio2 = true;
					
				}
				
				else if(Audio_2.HitTest(touch.position)&& Audio_1.enabled){
					
					Audio_1_Ended = false;
					Audio_2_Ended = true;
					
					flag_Audio1 = true;
					flag_Audio2 = false;
					
				}
				
			}
		}
	}
}
