/*
 * Spawns eight targets as children of this object and sweeps them left and right as one row, while
 * publishing how many targetTwo objects remain for the level-three player script.
 */
using UnityEngine;
using System;

[Serializable]
public class levelThreeSceneScript : MonoBehaviour {
	
	public Rigidbody target;
	public int targetSpeed;
	[System.NonSerialized]
	public static object numberOfTargets;
	private int direction;
	
	public virtual void  Start (){
		direction=1;
		Rigidbody gameTarget=null;
		float newTarget=0;
		float newPositionY=0;
		
		newTarget=UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(5, 0, 5)).x;
		newPositionY=UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(0, UnityEngine.Screen.height-70, 5)).y;
		
		int i=0;
		for (i=1; i<=8; i++)
		{
			// Targets sit 3.2 units apart, starting five pixels in from the left edge, so they
			// land 3.2 through 25.6 units beyond that start.
			newTarget=newTarget+3.2f;
			gameTarget=(Rigidbody) (UnityEngine.Object.Instantiate(target, transform.position, transform.rotation));
			
			Vector3 position;
			position=gameTarget.gameObject.transform.position;
			position.x=newTarget;
			gameTarget.gameObject.transform.position=position;
			
			Vector3 positionNewY;
			positionNewY=gameTarget.gameObject.transform.position;
			positionNewY.y=newPositionY;
			gameTarget.gameObject.transform.position=positionNewY;
			
			gameTarget.transform.parent=transform;
		}
	}
	
	public virtual void  Update (){
		numberOfTargets=UnityEngine.GameObject.FindGameObjectsWithTag("targetTwo").Length;
		
		float targetMove=0;
		float screenLimitStart=0;
		float screenLimitEnd=0;
		
		screenLimitStart=UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(140, 0, 5)).x;
		screenLimitEnd=UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(UnityEngine.Screen.width-200, 0, 5)).x;
		
		// The row reverses when this object's x falls left of the point 140 pixels in from the
		// left edge, or goes beyond 7 units short of the point 200 pixels in from the right.
		if (transform.position.x<screenLimitStart || transform.position.x>screenLimitEnd-7)
		{
			direction=direction*-1;
		}
		
		targetMove=targetSpeed* UnityEngine.Time.deltaTime;
		transform.Translate(Vector3.right*direction*targetMove);
	}
}
