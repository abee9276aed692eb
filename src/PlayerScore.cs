/*
 * Shows Enemy.CarPassed on a text mesh on every GUI pass.
 */
using UnityEngine;

public class playerScore : MonoBehaviour {

	public TextMesh GuiText;
	
	void Update () {
	
	}
	
	void OnGUI()
	{
	GuiText.text = Enemy.CarPassed.ToString();
	}
}
