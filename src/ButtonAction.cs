/*
 * Drives the main menu. First-finger touches in OnGUI start a game mode, open scenes or raise
 * flags, and Update turns those flags into layout changes by repositioning objects. Two screens
 * alternate without loading a scene: a title screen (BG1) and a mode-select screen (BG2). The
 * settings panel grows or shrinks a step each frame, and Escape either steps back from BG2 or, on
 * BG1, shows an exit prompt and quits on the second press.
 */
using UnityEngine;
using System.Collections;

public class ButtonAction : MonoBehaviour {

	public GUITexture Mode1_Play;
	public GUITexture HelpButton;
	public GUITexture AboutUs;
	public GUITexture Play_Yellow;
	public GUITexture Play_Red;
	public GUITexture Setting;
	public GameObject SettingBG;
	public GameObject PlayButton;
	public GameObject Mode1;
	public GameObject Mode2;
	public GameObject HighScores_Mode_1;
	public GameObject HighScores_Mode_2;
	public GameObject PlayerScores_Mode_1;
	public GameObject PlayerScores_Mode_2;
	public GameObject Title;
	public GameObject Mode_Title;
	public GameObject Audio;
	/// <summary>
	/// Set one second after the first Escape on BG1; while it is true, Update steps the exit sprite
	/// animation.
	/// </summary>
	bool animateExit;
	public GameObject ExitPop;
	public Sprite[] ExitImages;
	
	public GUITexture Mode2_Play;
	
	bool BG1 = true;
	bool BG2;
	/// <summary>
	/// Record which game mode was launched; Game_Over and NewHighScoreAnimate read them to choose
	/// which saved score to use.
	/// </summary>
	public static bool Mode_1 = false;
	public static bool Mode_2;
	
	/// <summary>
	/// SettingBG_Flag is the requested panel state, and taskComplete becomes true once opening has
	/// finished. A Setting tap can open the panel only while both are false and close it only while
	/// both are true, so a tap during the animation is ignored.
	/// </summary>
	bool SettingBG_Flag;
	bool taskComplete;
	
	
	Touch touch;
	
	public static bool Switch_BG_1;
	public static bool Switch_BG_2;
	
	/// <summary>
	/// ExitCount counts Escape presses on BG1: at 0 the next press shows the prompt, at 1 it quits.
	/// i counts frames of the exit animation.
	/// </summary>
	int ExitCount;
	
	int i;
	
	void  Start (){
		
	}
	
	void  Update (){
		
		//------------Switch from BG1 to BG2 with Title GUI----------------------//
		
		if(Switch_BG_2){
			
			ExitCount = 0;
			i = 0;
			animateExit = false;
			ExitPop.GetComponent<SpriteRenderer>().renderer.enabled = false;
			
			Switch_BG_2 = false;
			BG1 = false;
			BG2 = true;
			
			// Each position is the BG1 one moved. Title items have their x negated (0.86 to
			// -0.86), mode items move left by 1 (1.5 to 0.5), and the score objects move from x 35
			// to 26.5.
			SettingBG.transform.position = new Vector3(-0.86f,0.34f,1f);
			PlayButton.transform.position = new Vector3(-0.786f,0.03f,1f);
			Title.transform.position = new Vector3(-0.5f,0.8f,0);
			Mode_Title.transform.position = new Vector3(0.5f,0.5f,0);
			Mode1.transform.position = new Vector3(0.500f,0.31f,1f);
			Mode2.transform.position = new Vector3(0.500f,0.66f,1f);
			HighScores_Mode_1.transform.position = new Vector3(26.5f,-1.52f,1f);
			HighScores_Mode_2.transform.position = new Vector3(26.5f,2f,1f);
			PlayerScores_Mode_1.transform.position = new Vector3(26.5f,-0.89f,1f);
			PlayerScores_Mode_2.transform.position = new Vector3(26.5f,2.62f,1f);
			
			AboutUs.gameObject.transform.position = new Vector3(-0.5f,0.075f,2.5f);
			Setting.gameObject.transform.position = new Vector3(-0.86f,0.34f,2.5f);
			HelpButton.gameObject.transform.position = new Vector3(-0.86f,0.47f,2.5f);
			
			Audio.transform.position = new Vector3(-1.27f,0.725f,0);	
			
		}
		
		
		//------------Switch from BG2 to BG1 with Title GUI--------------------//
		
		if(Switch_BG_1){
			
			BG1 = true;
			BG2 = false;
			
			Switch_BG_1 = false;
			
			SettingBG.transform.position = new Vector3(0.86f,0.34f,1f);
			SettingBG.transform.localScale = new Vector3(0,0,1);
			PlayButton.transform.position = new Vector3(0.786f,0.03f,1f);
			Title.transform.position = new Vector3(0.5f,0.8f,0);
			Mode_Title.transform.position = new Vector3(1.5f,0.5f,0);
			Mode1.transform.position = new Vector3(1.5f,0.31f,1f);
			Mode2.transform.position = new Vector3(1.5f,0.66f,1f);
			HighScores_Mode_1.transform.position = new Vector3(35f,-1.52f,1f);
			HighScores_Mode_2.transform.position = new Vector3(35f,2f,1f);
			PlayerScores_Mode_1.transform.position = new Vector3(35f,-0.89f,1f);
			PlayerScores_Mode_2.transform.position = new Vector3(35f,2.62f,1f);
			
			AboutUs.gameObject.transform.position = new Vector3(0.5f,0.075f,2.5f);
			Setting.gameObject.transform.position = new Vector3(0.86f,0.34f,2.5f);

		}
		
		
		//------------------------------Setting-----------------------------//
			
		if(SettingBG_Flag){
			
			// Opening adds 0.02 to the y scale and 0.0068 to the y position each frame while the
			// scale is at most 0.38, so from 0 it takes about 20 frames to reach 0.40.
			if(SettingBG.transform.localScale.y <= 0.38f){
				
				ScrollSetting.ScrollUp = true;
				
				Vector3 Scale = SettingBG.transform.localScale;
				
				Scale.y +=0.02f;
				Scale.x =0.19f;
				SettingBG.transform.localScale = Scale;
			
				Vector3 Position = SettingBG.transform.position;
				
				Position.x =0.86f;
				Position.y +=0.0068f;
				SettingBG.transform.position = Position;
				
				// The help button is moved into place once the panel is half grown (y scale 0.19).
				if(Scale.y >= 0.19f){
					HelpButton.gameObject.transform.position = new Vector3(0.86f,0.47f,2.5f);
					
				}
			}
			else if(!BG2){
				ScrollSetting.ScrollUp = false;
				// Marks the opening as done, which lets the next Setting tap close the panel.
				taskComplete = true;
				Audio.transform.position = new Vector3(1.27f,0.725f,0);	
			}
		}
		else if(!SettingBG_Flag){
			// Closing reverses opening, shrinking by 0.02 per frame until the y scale is zero or
			// below.
			if(SettingBG.transform.localScale.y > 0){
				ScrollSetting.ScrollUp = true;
				Audio.transform.position = new Vector3(-1.27f,0.725f,0);	
				Vector3 Scale = SettingBG.transform.localScale;
				
				Scale.y -=0.02f;
				Scale.x =0.19f;
				SettingBG.transform.localScale = Scale;
			
				Vector3 Position = SettingBG.transform.position;
				
				Position.x =0.86f;
				Position.y -=0.0068f;
				SettingBG.transform.position = Position;
				
				if(Scale.y <= 0.19f){
					HelpButton.gameObject.transform.position = new Vector3(-0.86f,0.47f,2.5f);
				}
			}
			else {
				ScrollSetting.ScrollUp = false;
				// The x scale is zeroed as well, because y may stop slightly below zero; clearing
				// taskComplete lets a tap reopen the panel.
				Vector3 Scale = SettingBG.transform.localScale;
				Scale.x = 0;
				
				SettingBG.transform.localScale = Scale;
				taskComplete = false;
				HelpButton.gameObject.transform.position = new Vector3(-0.86f,0.47f,2.5f);
			}
		}
		
		
		//--------------------------Enter Return to Level1 Title------------------//
		
		if (Input.GetKeyUp (KeyCode.Escape) && !BG1){ 
			Switch_BG_1 = true;
			
		}
		else if (Input.GetKeyUp (KeyCode.Escape) && BG1 && ExitCount == 0){
			
			 // The first exit frame shows at once, and AnimExit starts the animation after one
			 // second. ExitCount stays at 1 afterwards, so any later Escape on BG1 quits.
			 ExitCount++;
			 
			StartCoroutine(AnimExit());
			
			ExitPop.GetComponent<SpriteRenderer>().sprite = ExitImages[0];
			ExitPop.GetComponent<SpriteRenderer>().renderer.enabled = true;
			
		}
		else if (Input.GetKeyUp (KeyCode.Escape) && BG1 && ExitCount == 1){
			
			Application.Quit();
			
		}
		
		if(animateExit){
			
			// i/10 picks the sprite, so each of ExitImages[0] to [4] shows for 10 frames and the
			// prompt hides at i == 50. ExitImages needs at least five entries.
			ExitPop.GetComponent<SpriteRenderer>().sprite = ExitImages[i/10];
			
			i++;
				
			if(i == 50){
		
				ExitPop.GetComponent<SpriteRenderer>().renderer.enabled = false;
		
				animateExit = false;
			}
		}
	}
	
	void OnGUI() {
	
		//------------if any collider in BG1 hit by touch input, animation activate----------------//	
		
		if (Input.touchCount > 0){
			
			touch = Input.GetTouch(0);
			
			//------------BG1----------------//
			
			if(touch.phase == TouchPhase.Began){
				// Mode taps act on press: each loads its game scene, resets the shared pass
				// counter and records the active mode.
				if (Mode1_Play.HitTest(touch.position)){
					
					Application.LoadLevel("GameScene");
					Enemy.CarPassed = 0;
					Mode_1 = true;
					Mode_2 = false;
				}
				else if (Mode2_Play.HitTest(touch.position)){
					
					Application.LoadLevel("GameScene 1");
					Enemy.CarPassed = 0;
					Mode_2 = true;
					Mode_1 = false;
				}
				
				else if (Play_Yellow.HitTest(touch.position)){
					
					// Only swaps to the pressed look here; releasing over Play_Red below performs
					// the screen switch.
					Play_Yellow.enabled = false;
					Play_Red.enabled = true;
					
				}
			}
			
			

			//------------if any collider in BG2 hit by touch input, animation activate----------------//	

			
			else if(touch.phase == TouchPhase.Ended){
				
				//----------BG2--------//
				
				if (HelpButton.HitTest(touch.position)){
					
					Application.LoadLevel("Help");
					
				}
				else if (AboutUs.HitTest(touch.position)){
					
					Application.LoadLevel("About Us");
					
				}
				else if (Setting.HitTest(touch.position) && !SettingBG_Flag && !taskComplete){
					
					SettingBG_Flag = true;
					
				}
				else if (Setting.HitTest(touch.position) && SettingBG_Flag && taskComplete){
					
					SettingBG_Flag = false;
					
				}
				else if (Play_Red.HitTest(touch.position) && !Switch_BG_2){
					
					Play_Yellow.enabled = true;
					Play_Red.enabled = false;
					
					Switch_BG_2 = true;
				}
				
				
	
			}
		}
	}
	
	/// <summary>
	/// Restores timeScale to 1 first, because WaitForSeconds runs on scaled time and would never
	/// finish at a scale of 0.
	/// </summary>
	IEnumerator AnimExit(){
		
		Time.timeScale = 1;
		yield return new WaitForSeconds(1);
		
		animateExit = true;
	}
}
