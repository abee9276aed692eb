/*
 * Loads the MainMenu scene when Escape is released; flag keeps it from loading more than once.
 */
using UnityEngine;

public class Back_Button : MonoBehaviour {

	bool flag = true;
	
	void  Start (){
		
	}
	
	void OnGUI() {
		
		if (Input.GetKeyUp (KeyCode.Escape) && flag){
				flag = false;
				Application.LoadLevel("MainMenu");
		}
	}
}
