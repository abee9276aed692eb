/*
 * Each frame it reads the saved best and last scores for both modes from PlayerPrefs into statics,
 * which Game_Over also compares against. OnGUI writes them to four text meshes. Keys that have
 * never been saved read as 0.
 */
using UnityEngine;

public class HighScore : MonoBehaviour {

	public static int highScore_Mode1;
	public static int highScore_Mode2;
	
	public static int playerScore_Mode1;
	public static int playerScore_Mode2;
	
	public TextMesh GuiText_Mode1;
	public TextMesh GuiText_Mode2;
	
	public TextMesh playerGuiText_Mode1;
	public TextMesh playerGuiText_Mode2;
	
	void  Update (){
		
		highScore_Mode1 = PlayerPrefs.GetInt("Score_Mode1");
		highScore_Mode2 = PlayerPrefs.GetInt("Score_Mode2");
		
		playerScore_Mode1 = PlayerPrefs.GetInt("PlayerScore_Mode1");
		playerScore_Mode2 = PlayerPrefs.GetInt("PlayerScore_Mode2");
	}
	
	 void OnGUI() {
		
		GuiText_Mode1.text = highScore_Mode1.ToString();
		GuiText_Mode2.text = highScore_Mode2.ToString();
		
		playerGuiText_Mode1.text = playerScore_Mode1.ToString ();
		playerGuiText_Mode2.text = playerScore_Mode2.ToString ();
	}
}
