/*
 * Rules for a single target: meeting the cowboy destroys it and costs a life, falling below y = 1
 * gives it its second material, and leaving view destroys it.
 */
using UnityEngine;
using System;

[Serializable]
public class targetScript : MonoBehaviour {
	
	public Material[] targetMaterials;
	
	public virtual void  OnTriggerEnter ( Collider otherObject  ){
		if (otherObject.gameObject.tag=="cowboy")
		{
			 UnityEngine.Object.Destroy(gameObject);
			 menuSceneScript.playerLives--;
		}
	}
	
	public virtual void  Start (){
		renderer.material=targetMaterials[0];
	}
	
	public virtual void  Update (){
		if (transform.position.y<1)
		{
			 renderer.material=targetMaterials[1];
		}
	}
	
	public virtual void  OnBecameInvisible (){
		UnityEngine.Object.Destroy(gameObject);
	}
}
