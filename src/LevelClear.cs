/*
 * Plays the stage-clear banner. When DistLeft raises StageClear, it shows this object, starts the
 * LevelClear animation and plays the sound once. DestroyLevelSplash then switches to the
 * time-bonus animation, and DestroyTimeBonus hides it.
 */
using UnityEngine;

public class LevelClear : MonoBehaviour {

	public TextMesh GuiText;
	
	void  Start (){
		AudioStatus = false;
	}
	
	void  Update (){
		
		if(DistLeft.StageClear){
			
			gameObject.renderer.enabled = true;
			
			GetComponent<Animator>().SetBool ("LevelClear", true);
			
			DistLeft.StageClear = false;
			
			LevelUp = true;
		}
	}
	
	
	void  OnGUI (){
		
		if(LevelUp == true){
			GuiText.text = "Level Up  ";
		}
		
		// AudioStatus limits the sound to one play per banner; DestroyLevelSplash clears it again.
		if(!AudioStatus && LevelUp&& !Audio_Mute.AudioMute){
			audio.enabled = true;
			
			audio.PlayOneShot(LevelClearSound,1);
			
			AudioStatus = true;
		}
		
		 else if(TimeBonus == true){
			
			// timeBonus is in seconds and is shown as minutes:seconds with no zero padding, so 65
			// shows as 1:5.
			GuiText.text = "Time Bonus "+ (DistLeft.timeBonus/60).ToString() + ":"+(DistLeft.timeBonus%60).ToString();
			
		}
	}
	
	void DestroyLevelSplash(){
		
		gameObject.renderer.enabled = false;
		GetComponent<Animator>().SetBool ("LevelClear", false);
		GetComponent<Animator>().SetBool ("TimeBonus", true);
		gameObject.renderer.enabled = true;
			
		LevelUp = false;
	
		AudioStatus = false;
		
		TimeBonus = true;
	}
	
	void DestroyTimeBonus(){
	
		gameObject.renderer.enabled = false;
		
		GetComponent<Animator>().SetBool ("TimeBonus", false);
		
		TimeBonus = false;
		
	}
	
	public bool LevelUp;
	public bool TimeBonus;
	
	public AudioClip LevelClearSound;
	public static bool AudioStatus = false;
}
