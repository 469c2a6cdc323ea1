/*
 * Draws the title menu with a name field and New Game and Quit buttons, and keeps the player's
 * name, lives and score in static fields so later scenes can read them. Start resets lives and
 * score before the menu is used.
 */
using System;
using UnityEngine;

[Serializable]
public class menuSceneScript : MonoBehaviour
{
    public GUISkin theme;
    public string pName;

    [NonSerialized]
    public static string playerName;
    [NonSerialized]
    public static int playerLives;
    [NonSerialized]
    public static int playerScore;

    public virtual void Start()
    {
        // Every new game begins with three lives and a score of zero.
        playerLives = 3;
        playerScore = 0;
    }

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
        GUI.skin = theme;
        float screenX = default(float);
        float screenY = default(float);
        // The buttons, label and field are laid out relative to where the world origin appears on
        // screen.
        screenX = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)).x;
        screenY = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)).y;
        if (GUI.Button(new Rect(screenX - 100, screenY + 20, 200, 30), "New Game"))
        {
            if (pName == string.Empty)
            {
                playerName = "Guest";
            }
            else
            {
                playerName = pName;
            }
            Application.LoadLevel(1);
        }
        if (GUI.Button(new Rect(screenX - 100, screenY + 55, 200, 30), "Quit"))
        {
            Application.Quit();
        }
        GUI.Label(new Rect(screenX - 190, screenY + 110, 200, 30), "Enter your name: ");
        pName = GUI.TextField(new Rect(screenX - 20, screenY + 110, 200, 40), pName, 25);
    }

    public virtual void Main()
    {
    }
}
