/*
 * Resolves what a fired shot does on contact. When the shot hits an object tagged duck, target or
 * targetTwo, that object gets the matching material, falls under gravity and is unparented; the
 * shot then destroys itself and adds one to the static score in menuSceneScript. Any other contact
 * leaves the shot flying.
 */
using UnityEngine;
using System;

[Serializable]
public class bulletControllerScript : MonoBehaviour {
	
	public Rigidbody bullet;
	public int bulletSpeed;
	public Material duckMaterial;
	public Material targetMaterial;
	public Material targetTwoMaterial;
	
	public virtual void  Start (){
	}
	
	public virtual void  OnCollisionEnter ( Collision collision  ){
		if (collision.gameObject.tag=="duck")
		{
			 collision.gameObject.renderer.material=duckMaterial;
			 collision.gameObject.rigidbody.useGravity=true;
			 // The one hit leaves its moving row, so it drops from where it was hit.
			 collision.gameObject.transform.parent=null;
			 
			 // Destroy is deferred to the end of the frame, so the score increment after it still
			 // runs.
			 UnityEngine.Object.Destroy(gameObject);
			 menuSceneScript.playerScore++;
		}
		else
		{
			if (collision.gameObject.tag=="target")
			{
				 collision.gameObject.renderer.material=targetMaterial;
				 collision.gameObject.rigidbody.useGravity=true;
				 collision.gameObject.transform.parent=null;
				 
				 UnityEngine.Object.Destroy(gameObject);
				 menuSceneScript.playerScore++;
			}
			else
			{
				if (collision.gameObject.tag=="targetTwo")
				{
					 collision.gameObject.renderer.material=targetTwoMaterial;
					 collision.gameObject.rigidbody.useGravity=true;
					 collision.gameObject.transform.parent=null;
					 
					 UnityEngine.Object.Destroy(gameObject);
					 menuSceneScript.playerScore++;
				}
			}
		}
	}
	
	public virtual void  Update (){
	}
	
	public virtual void  OnBecameInvisible (){
		UnityEngine.Object.Destroy(gameObject);
	}
}
