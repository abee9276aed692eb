/*
 * Shows a new-high-score splash during play. Start reads the best scores and the played-before
 * markers from PlayerPrefs. On the first frame the pass count beats the active mode's stored best,
 * the renderer and animation are turned on. The splash shows at most once per scene and not on a
 * mode's first game, while its marker is still 0.
 */
using UnityEngine;

public class NewHighScoreAnimate : MonoBehaviour {

	int Mode1_HighScore; 
	int Mode2_HighScore;
	
	bool HighScore_Splash;
	
	int GameCount_Mode1;
	int GameCount_Mode2;
	
	void  Start (){
		
		 Mode1_HighScore = PlayerPrefs.GetInt("Score_Mode1");
		 Mode2_HighScore = PlayerPrefs.GetInt("Score_Mode2");
		
		HighScore_Splash  = false;
		
		 GameCount_Mode1 = PlayerPrefs.GetInt("FirstGame_Mode1");
		 GameCount_Mode2 = PlayerPrefs.GetInt("FirstGame_Mode2");
	}
	
	void  Update (){
		
		if(ButtonAction.Mode_1){
			if(Enemy.CarPassed > Mode1_HighScore && !HighScore_Splash && GameCount_Mode1 == 1){
			
			renderer.enabled = true;
			
			GetComponent<Animator>().SetBool ("NewHighScore", true);
			
			HighScore_Splash = true;
		
			}
		}
		else if(ButtonAction.Mode_2){
			if(Enemy.CarPassed > Mode2_HighScore && !HighScore_Splash && GameCount_Mode2 == 1){
			
				renderer.enabled = true;
				
				GetComponent<Animator>().SetBool ("NewHighScore", true);
				
				HighScore_Splash = true;
		
			}
		}
		
	}
	
	/// <summary>
	/// Hides the splash and resets the animator flag; HighScore_Splash stays true, so the splash
	/// does not return.
	/// </summary>
	void DestroyIt(){
		renderer.enabled = false;
			
		GetComponent<Animator>().SetBool ("NewHighScore", false);
	}
}
