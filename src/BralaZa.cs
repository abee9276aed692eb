/*
 * Waits three seconds after start, then loads the SplashScreen scene.
 */
using UnityEngine;

public class BralaZa : MonoBehaviour {

	void  Start (){
		Invoke ("SplashScreen",3.0f);
	}
	
	void SplashScreen(){
		Application.LoadLevel("SplashScreen");
	}
}
