/*
 * Counts down the stage distance from the player's speed each frame and moves a progress marker in
 * batches every 0.2 seconds. On reaching zero it clears the stage, grants 30 seconds and makes the
 * next stage 100 longer. If the player has stopped short of the goal after TimeLeft's GameOver is
 * set, it raises FinallyGameOver.
 */
using UnityEngine;

public class DistLeft : MonoBehaviour {

	public static float Initial_distanceLeft = 0; //km
	public static float distanceLeft;
	public static int timeBonus;
	
	public static bool StageClear;
	
	public GameObject progressPlayer;
	
	float DistanceInBar;
	
	float TotalDistance;
	float distanceTravel;
	
	float distanceMoveInCall;
	
	bool flag = true;
	
	void  Start (){
		
		Initial_distanceLeft = 350f;
		distanceLeft = Initial_distanceLeft;
		
		DistanceInBar = 2.17f;
		
	}
	
	void  Update (){
		
		distanceTravel = Player.playerSpeed * Time.deltaTime;
		
		distanceLeft -= distanceTravel;
		
		distanceMoveInCall +=distanceTravel;
		
		// flag keeps one MoveProgressBar call pending at a time; the distance covered in the
		// meantime builds up in distanceMoveInCall.
		if(flag == true){
			
			Invoke("MoveProgressBar",0.2f);
			
			flag = false;
		}
		
		if(distanceLeft <= 0 && Player.playerSpeed > 0){
			
			StageClear = true;
			
			timeBonus = TimeLeft.timeLeft;
			
			TimeLeft.timeLeft += 30;
			
			// Example: a first stage of 350 makes the next one 450, then 550; the new
			// Initial_distanceLeft also rescales the progress bar.
			distanceLeft = Initial_distanceLeft + 100f;
			
			Initial_distanceLeft = distanceLeft;

			TimeLeft.GameOver = false;
			
			progressPlayer.transform.localPosition = new Vector3(2.25f,-1.1f,1f);
		}
		
		else if(Player.playerSpeed <=0 && distanceLeft > 0 && TimeLeft.GameOver == true) {
			
			TimeLeft.FinallyGameOver = true;
			
		}
	}
	
	void MoveProgressBar(){
		
		// Converts distance to bar units: with a 350 stage and a 2.17 bar, 35 travelled moves the
		// marker by 0.217.
		float ProgressBarMove = (DistanceInBar/Initial_distanceLeft) * distanceMoveInCall;
		
		progressPlayer.transform.Translate(new Vector3(0,ProgressBarMove,0));
		
		flag = true;
		
		distanceMoveInCall = 0;
	}
}
