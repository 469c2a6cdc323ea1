/*
 * Runs the player's shooter in level two. Held space charges a shot in FixedUpdate. Update checks
 * lives and the target count kept by levelTwoSceneScript, then moves the shooter sideways, fixes
 * its height and wraps it at the screen edges. OnGUI shows score, lives and name from the static
 * menuSceneScript fields, plus a Level 2 tag.
 */
using UnityEngine;
using System;

[Serializable]
public class levelTwoPlayerControllerScript : MonoBehaviour {
	
	public GUISkin theme;
	public Rigidbody bullet;
	public int playerSpeed;
	private float amountOfForce;
	/// <summary>
	/// Four boxed world-space edges at depth 5, refilled every frame, in the order left x, right x,
	/// top y, bottom y.
	/// </summary>
	private UnityScript.Lang.Array screenLimits=new UnityScript.Lang.Array ();
	
	public virtual void  Start (){
	}
	
	/// <summary>
	/// Holding space adds up seconds of charge. On the first physics step after release a shot
	/// fires with force charge × 3000, so 0.5 s gives 1500, and the charge is spent.
	/// </summary>
	public virtual void  FixedUpdate (){
		if (Input.GetKey("space"))
		{
			 // In FixedUpdate, deltaTime reports the fixed timestep, so each physics tick adds one
			 // step of charge.
			 amountOfForce=amountOfForce+UnityEngine.Time.deltaTime;
		}
	 	else
		{
			 if (amountOfForce>0)
			{
				 Rigidbody playerBullet=null;
				 playerBullet=(Rigidbody) (UnityEngine.Object.Instantiate(bullet, transform.position, transform.rotation));
				 playerBullet.AddRelativeForce(Vector3.up*amountOfForce*3000);
				 amountOfForce=0;
			}
			 else
			{
				 amountOfForce=0;
			}
		}
	}
	
	public virtual void  Update (){
		object numberOfTargets=levelTwoSceneScript.numberOfTargets;
				
		// At zero lives or fewer the score is saved under "score" and scene 4 loads.
		if (menuSceneScript.playerLives<=0)
		{
				 PlayerPrefs.SetInt("score", menuSceneScript.playerScore);
				 Application.LoadLevel(4);
		}
		 
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(numberOfTargets, 0))
		{
				 // This branch runs only while lives remain, because of the else; once the boxed
				 // count equals 0, scene 3 loads.
				 Application.LoadLevel(3);
		}
		
		float playerMove=0;
		
		// Speed times axis times frame time is applied along Vector3.left, so a positive axis
		// value moves the shooter toward local -x.
		playerMove=playerSpeed* Input.GetAxis("Horizontal")* UnityEngine.Time.deltaTime;
		transform.Translate(Vector3.left*playerMove);
		
		screenLimits[0]=UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(0, 0, 5)).x;
		screenLimits[1]=UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(UnityEngine.Screen.width, 0, 5)).x;
		screenLimits[2]=UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(0, UnityEngine.Screen.height, 5)).y;
		screenLimits[3]=UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(0, 0, 5)).y;
		
		// Height is forced every frame: the bottom edge y plus 50 is used as a screen y and
		// projected back to world at depth 5.
		float newPosition=UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(0, Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition",  screenLimits[3], 50)), 5)).y;
		
		Vector3 position=transform.position;
		float y;
		position.y=y=newPosition;
		transform.position=position;
		
		float pos=0;
		pos=transform.position.x;
		
		// Going 0.75 past the left edge wraps the shooter to 0.75 inside the right edge, and the
		// check below mirrors it. With edges -4 and 4, x = -3.5 tests -4.25 < -4 and lands at
		// 3.25. The mirror check reads the old x, so it stays false.
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator ("op_LessThan", pos-0.75f, screenLimits[0])))
		{
			 float newPositionX=UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(UnityEngine.Screen.width, 0, 5)).x-0.75f;
			 Vector3 positionX=transform.position;
			 float x;
			 positionX.x=x=newPositionX;
			 transform.position=positionX;
		}
		
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator ("op_GreaterThan", (pos+0.75f), screenLimits[1])))
		{
			 float newPositionX=UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(0, 0, 5)).x+0.75f;
			 Vector3 positionX=transform.position;
			 float x;
			 positionX.x=x=newPositionX;
			 transform.position=positionX;
		}
		
		float posY=0;
		posY=transform.position.y;
		
		// Above the top edge, y jumps to the bottom; below the bottom edge, it jumps to the top.
		if (Boo.Lang.Runtime.RuntimeServices.ToBool( Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator ("op_GreaterThan", posY, screenLimits[2])))
		{
			 object newPositionY=screenLimits[3];
			 Vector3 positionY=transform.position;
			 float y1;
			 positionY.y=y1=Boo.Lang.Runtime.RuntimeServices.UnboxSingle(newPositionY);
			 transform.position=positionY;
		}
		
		if (Boo.Lang.Runtime.RuntimeServices.ToBool( Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator ("op_LessThan", posY, screenLimits[3])))
		{
			 object newPositionY=screenLimits[2];
			 Vector3 positionY=transform.position;
			 float y2;
			 positionY.y=y2=Boo.Lang.Runtime.RuntimeServices.UnboxSingle(newPositionY);
			 transform.position=positionY;
		}
	}
	
	public virtual void  OnGUI (){
		GUI.skin=theme;
		
		GUI.Label(new Rect(5, 5, 100, 40), Boo.Lang.Runtime.RuntimeServices.op_Addition("Score: ", menuSceneScript.playerScore));
		GUI.Label(new Rect(5, 25, 100, 40), Boo.Lang.Runtime.RuntimeServices.op_Addition("Lives: ", menuSceneScript.playerLives));
		GUI.Label(new Rect(UnityEngine.Screen.width/2-80, 5, 230, 80), menuSceneScript.playerName);
		GUI.Label(new Rect(UnityEngine.Screen.width-80, 5, 70, 40), "Level 2");
	}
}
