/*
 * Loads the MainMenu scene two seconds after this object starts.
 */
using UnityEngine;

public class WaitSecond : MonoBehaviour {
	
	public static bool flag = true;
	
	void Start () {
		
		Invoke("Menu", 2f);
	}
	
	void Menu()
	{
		Application.LoadLevel ("MainMenu");
	}
	
}
