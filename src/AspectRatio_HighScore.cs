/*
 * Forces the main camera's aspect ratio to 0.6 when the scene starts.
 */
using UnityEngine;

public class AspectRatio_HighScore : MonoBehaviour {

	void  Start (){
	
		Camera.main.aspect = 0.6f;
	}
}
