/*
 * One duck's own rules: touching the cowboy destroys it and takes a life, dropping below y = 1
 * switches it to its second material, and leaving view destroys it.
 */
using UnityEngine;
using System;

[Serializable]
public class duckTargetScript : MonoBehaviour {
	
	public Material[] duckMaterials;
	
	public virtual void  OnTriggerEnter ( Collider otherObject  ){
		if (otherObject.gameObject.tag=="cowboy")
		{
			 UnityEngine.Object.Destroy(gameObject);
			 menuSceneScript.playerLives--;
		}
	}
	
	public virtual void  Start (){
		renderer.material=duckMaterials[0];
	}
	
	public virtual void  Update (){
		if (transform.position.y<1)
		{
			 renderer.material=duckMaterials[1];
		}
	}
	
	public virtual void  OnBecameInvisible (){
		UnityEngine.Object.Destroy(gameObject);
	}
}
