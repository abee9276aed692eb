/*
 * Shows the end-of-game summary once TimeLeft.FinallyGameOver is set. Update saves the run's pass
 * count for the active mode in PlayerPrefs and replaces the stored high score when it is beaten.
 * OnGUI shows the summary, score and high-score badge, and handles the Play Again and Home
 * buttons.
 */
using UnityEngine;

public class Game_Over : MonoBehaviour {

	public GUITexture BackGround;
	public GUITexture PlayAgain1;
	public GUITexture Home1;
	public GUITexture PlayAgain2;
	public GUITexture Home2;
	public GUITexture SummreyScreen;
	public GUITexture HighScore_Batch;
	
	public TextMesh Score;
	
	bool ButtonPress;
	
	Touch touch;
	
	bool flag;
	
	bool buttonPress;

	bool ShowHighScore_Batch;
	
	void  Start (){
		
		BackGround.enabled = false;
		
	}
	
	void  Update (){
		
		if(TimeLeft.FinallyGameOver)
		{
			if(ButtonAction.Mode_1 && !ButtonPress){
			
				// FirstGame_ModeN marks that the mode has been played; NewHighScoreAnimate shows
				// its splash only when this reads 1.
				PlayerPrefs.SetInt("FirstGame_Mode1", 1);	
				PlayerPrefs.SetInt("PlayerScore_Mode1", Enemy.CarPassed);
				
				
				PlayerPrefs.Save();
	
			}
			else if(ButtonAction.Mode_2 && !ButtonPress){
			
				PlayerPrefs.SetInt("FirstGame_Mode2", 1);	
				PlayerPrefs.SetInt("PlayerScore_Mode2", Enemy.CarPassed);
				
				
				PlayerPrefs.Save();
			}
			
			
			// Reading the new best back into HighScore's static makes later frames compare against
			// it. Example: 12 passed over a stored 9 saves 12, and on the next frame 12 > 12
			// fails.
			if(Enemy.CarPassed > HighScore.highScore_Mode1 && ButtonAction.Mode_1){
				
				PlayerPrefs.SetInt("Score_Mode1", Enemy.CarPassed);
				PlayerPrefs.Save();
				HighScore.highScore_Mode1 = PlayerPrefs.GetInt("Score_Mode1");
				
				
				
				ShowHighScore_Batch = true;
				
			}
			else if(Enemy.CarPassed > HighScore.highScore_Mode2 && ButtonAction.Mode_2){
				
				PlayerPrefs.SetInt("Score_Mode2", Enemy.CarPassed);
				PlayerPrefs.Save();
				HighScore.highScore_Mode2 = PlayerPrefs.GetInt("Score_Mode2");
				
				ShowHighScore_Batch = true;
			}
		}
		
	}
	
	 void OnGUI() {
		 
		if(TimeLeft.FinallyGameOver) 
		{
			// While a button is held, the summary items are not re-enabled, so the pressed-look
			// textures stay swapped.
			if(!buttonPress){
				
				BackGround.enabled = true;
				PlayAgain1.enabled = true;
				Home1.enabled = true;
				SummreyScreen.enabled = true;
				
				Score.text = Enemy.CarPassed.ToString();
				
				if(ShowHighScore_Batch)
				HighScore_Batch.enabled = true;
			}

			if (Input.touchCount > 0){
			
				touch = Input.GetTouch(0);
				
				if(touch.phase == TouchPhase.Began){
					
					if(PlayAgain1.HitTest(touch.position)){
					
						PlayAgain1.enabled = false;
						PlayAgain2.enabled = true;
					
						buttonPress = true;				
					}
				
					else if(Home1.HitTest(touch.position)){
					
						Home1.enabled = false;
						Home2.enabled = true;
					
						buttonPress = true;				
					}
				}
			
				else if(touch.phase == TouchPhase.Ended){
				
					// Acting on release: Play Again reloads the current scene, and Home loads
					// MainMenu, with flag keeping Home from loading twice.
					if(PlayAgain1.HitTest(touch.position)){
						
						PlayAgain2.enabled = false;
						PlayAgain1.enabled = true;
					
						buttonPress = false;
					
						Application.LoadLevel(Application.loadedLevel);
										
					}
				
					else if(Home1.HitTest(touch.position) && !flag){
						
						Home2.enabled = false;
						Home1.enabled = true;
					
						buttonPress = false;
					
						flag = true;
					
						Application.LoadLevel("MainMenu");
										
					}
					
				}
			}
		}
	}
}
