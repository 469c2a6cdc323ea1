/*
 * Creates a row of eight targets parented to this object and moves the row back and forth. Each
 * frame it republishes the count of objects tagged target, which the level-two player script
 * compares with 0.
 */
using UnityEngine;
using System;

[Serializable]
public class levelTwoSceneScript : MonoBehaviour {
	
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
			// Spacing is 3.2 units from five pixels inside the left edge, so the first target is
			// 3.2 beyond that start and the eighth is 25.6 beyond it.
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
		numberOfTargets=UnityEngine.GameObject.FindGameObjectsWithTag("target").Length;
		
		float targetMove=0;
		float screenLimitStart=0;
		float screenLimitEnd=0;
		
		screenLimitStart=UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(140, 0, 5)).x;
		screenLimitEnd=UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(UnityEngine.Screen.width-200, 0, 5)).x;
		
		// The turning points are 140 pixels in from the left, and 7 units short of the point 200
		// pixels in from the right, both projected at depth 5; multiplying by -1 flips the sweep.
		if (transform.position.x<screenLimitStart || transform.position.x>screenLimitEnd-7)
		{
			direction=direction*-1;
		}
		
		targetMove=targetSpeed* UnityEngine.Time.deltaTime;
		transform.Translate(Vector3.right*direction*targetMove);
	}
}
