/*
 * Draws the end screen with the player's name and score and a button that loads scene 0.
 */
using UnityEngine;
using System;

[Serializable]
public class highScoreSceneScript : MonoBehaviour {
	public GUISkin theme;
	
	public virtual void  Start (){
	}
	
	public virtual void  Update (){
	}
	
	public virtual void  OnGUI (){
		GUI.skin=theme;
		float playerNameX=0;
		float playerNameY=0;
		
		// Labels are placed around the world point (0, 0, 4) projected to screen. The name rect is
		// offset 35 pixels up and the score rect 10 down, and both start 80 pixels to its left.
		playerNameX=UnityEngine.Camera.main.WorldToScreenPoint(new UnityEngine.Vector3(0, 0, 4)).x;
		playerNameY=UnityEngine.Camera.main.WorldToScreenPoint(new UnityEngine.Vector3(0, 0, 4)).y;
		
		GUI.Label(new Rect(playerNameX-80, playerNameY-35, 200, 30), menuSceneScript.playerName.ToString());
		GUI.Label(new Rect(playerNameX-80, playerNameY+10, 200, 30), menuSceneScript.playerScore.ToString());
		
		if (GUI.Button (new Rect (playerNameX-150, playerNameY+100, 300, 30), "Back to main menu"))
		{
			Application.LoadLevel(0);
		}
	}
}
