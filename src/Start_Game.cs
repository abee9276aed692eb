/*
 * After the race starts, moves this object up at 10 units per second and destroys it once it goes
 * off screen.
 */
using UnityEngine;

public class Start_Game : MonoBehaviour {
	
	void FixedUpdate () {
		if(CountDown.gameStart)
		{	rigidbody2D.velocity = new Vector2(0, 10);}
		else
		{ rigidbody2D.velocity = new Vector2(0, 0);}
	}
	
	void OnBecameInvisible()
	{	if (CountDown.gameStart)
		{
		Destroy(gameObject);
		}
	}
}
