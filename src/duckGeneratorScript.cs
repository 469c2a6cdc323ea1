/*
 * Lays out one row of seven ducks when the scene starts and republishes the live duck count every
 * frame. Each duck is parented to this object, so the row moves with it.
 */
using UnityEngine;
using System;

[Serializable]
public class duckGeneratorScript : MonoBehaviour {
	
	public Rigidbody duck;
	[System.NonSerialized]
	public static object numberOfDucks;
	private int direction;
	
	public virtual void  Start (){
		Rigidbody ducks=null;
		float newDuck=0;
		float newPositionY=0;
		
		newDuck=UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(5, 0, 5)).x;
		newPositionY=UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(0, UnityEngine.Screen.height-70, 5)).y;
		
		int i=0;
		for (i=1; i<=7; i++)
		{
			// The start point is five pixels in from the left edge and the spacing is 3.5 units,
			// so duck 1 sits 3.5 to the right of it and duck 7 sits 24.5 to the right.
			newDuck=newDuck+3.5f;
			ducks=(Rigidbody) (UnityEngine.Object.Instantiate(duck, transform.position, transform.rotation));
			
			Vector3 position;
			position=ducks.gameObject.transform.position;
			position.x=newDuck;
			ducks.gameObject.transform.position=position;
			
			Vector3 positionNewY;
			positionNewY=ducks.gameObject.transform.position;
			positionNewY.y=newPositionY;
			ducks.gameObject.transform.position=positionNewY;
			
			ducks.transform.parent=transform;
		}
	}
	
	public virtual void  Update (){
		numberOfDucks=UnityEngine.GameObject.FindGameObjectsWithTag("duck").Length;
	}
}
