/*
 * Keeps the game frozen until the first click, then restores time, sets CountDown.countDown and
 * destroys itself in the same frame.
 */
using UnityEngine;

public class TapToStart : MonoBehaviour {
	
	private bool flag=true;
	void Start () {
		
		CountDown.countDown = false;
		Time.timeScale = 0;
		
	}
	
	void Update () {
		
		if (flag && Input.GetMouseButtonDown(0)) 
		{
		flag=false;
		Time.timeScale = 1;
		CountDown.countDown = true;
		}		
		if(CountDown.countDown)
		{
			Destroy(gameObject);
		}
	}
}
