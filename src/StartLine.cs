/*
 * Once DistLeft.distanceLeft is 8.306 or less, pins the finish line to the camera and slides it
 * down as the remaining distance shrinks.
 */
using UnityEngine;

public class StartLine : MonoBehaviour {
	
	private GameObject cameraMain;
	private float DistanceGap;

	void Start () {
		
		cameraMain = GameObject.Find ("Main Camera");
		DistanceGap = 8.306f;
	}
	
	void Update () {
		
		if(DistLeft.distanceLeft <= DistanceGap)
		{
			Vector3 StartLine_Pos = transform.position;
			StartLine_Pos.y = cameraMain.transform.position.y +5 +gameObject.renderer.bounds.extents.y - (DistanceGap - DistLeft.distanceLeft);
			transform.position = StartLine_Pos;
		}
	}
}
