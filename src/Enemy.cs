/*
 * Moves each enemy upward at a fixed speed. Once it is within the camera's top edge, it spawns one
 * new copy above the view at the mirrored x, which keeps traffic coming. An enemy whose top lies
 * below the player's bottom after a physics step counts as passed and is destroyed. Every enemy is
 * destroyed two seconds after the game finally ends.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	public GameObject enemy;           //whether is car or others
	
	public static int CarPassed = 0;

	GameObject player;
	GameObject cameraMain;

	float enemySpeed = 6f; 
	float MaxGap,MinGap;
	Vector3 colliderSize;
	
	public Sprite[] enemySprite;
	
	SpriteRenderer spriteRenderer;
	
	bool flag = true;
	
	bool flag_Destroy = true;
	
	public static bool destroyEnemy;
	
	public static bool collisionExit;

	void  Start (){

		cameraMain = GameObject.Find("Main Camera");
		player = GameObject.Find("Player");
		
		// The spawn gap is 2.5 to 5 times this enemy's collider height; for example, a height of
		// 1.0 gives 2.5 to 5 units.
		MinGap = 2.5f * gameObject.collider2D.bounds.size.y;
		MaxGap = 5f * gameObject.collider2D.bounds.size.y;
		
		spriteRenderer = renderer as SpriteRenderer;
		// The integer Random.Range excludes 6, so enemySprite needs at least six sprites (indices
		// 0 to 5).
		int RandomCar = Random.Range(0,6);
		spriteRenderer.sprite = enemySprite[RandomCar];
		
		destroyEnemy = false;

	}
	
	void  Update (){
		
		float enemyPos = transform.position.y;
		
		
		if(enemyPos <= cameraMain.transform.position.y + Camera.main.orthographicSize && flag){
			
			Vector3 enemy_Position = new Vector3(-transform.position.x,cameraMain.transform.position.y + Camera.main.orthographicSize + Random.Range(MinGap,MaxGap),0);
			
			Instantiate(enemy, enemy_Position, Quaternion.identity);	//create a new one instead follow the current one
			
			flag = false;
		}
		
		if(TimeLeft.FinallyGameOver && flag_Destroy == true){
			Invoke("DestroyAll",2);
			flag_Destroy = false;
		}
	}
	
	void DestroyAll(){
		Destroy(gameObject);
	}
	
	void  FixedUpdate (){
		rigidbody2D.velocity = new Vector2(0, enemySpeed);
		if((player.gameObject.collider2D.bounds.min.y - collider2D.bounds.max.y) >= 0 && collisionExit){
			CarPassed++;
			Destroy(gameObject);
		}
		collisionExit=true;
	}
}
