/*
 * Governs one target: a trigger contact with anything tagged cowboy removes it and takes a life, a
 * drop below y = 1 swaps in the second of targetThreeMaterials, and going off screen destroys it.
 */
using UnityEngine;
using System;

[Serializable]
public class targetThreeScript : MonoBehaviour {
	
	public Material[] targetThreeMaterials;
	
	public virtual void  OnTriggerEnter ( Collider otherObject  ){
		if (otherObject.gameObject.tag=="cowboy")
		{
			 UnityEngine.Object.Destroy(gameObject);
			 menuSceneScript.playerLives--;
		}
	}
	
	public virtual void  Start (){
		renderer.material=targetThreeMaterials[0];
	}
	
	public virtual void  Update (){
		if (transform.position.y<1)
		{
			 renderer.material=targetThreeMaterials[1];
		}
	}
	
	public virtual void  OnBecameInvisible (){
		UnityEngine.Object.Destroy(gameObject);
	}
}
