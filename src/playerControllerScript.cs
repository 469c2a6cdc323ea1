/*
 * Moves the player object along the bottom of the screen, fires charged bullets, and changes scene
 * when lives run out or the duck count reaches zero. FixedUpdate builds up charge while space is
 * held and launches a bullet on release. Update reads the shared lives and score from
 * menuSceneScript and the duck count from duckGeneratorScript, then moves the player and wraps it
 * to the opposite edge when it reaches a border. OnGUI shows the shared state as a heads-up
 * display.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class playerControllerScript : MonoBehaviour
{
    public GUISkin theme;
    public Rigidbody bullet;
    public int playerSpeed;

    /// <summary>
    /// Seconds that space has been held since the last shot; it returns to zero after each shot or
    /// any step without space.
    /// </summary>
    private float amountOfForce;

    /// <summary>
    /// Recomputed every frame as world edges at depth 5 from the camera: index 0 is the left x, 1
    /// the right x, 2 the top y and 3 the bottom y.
    /// </summary>
    private UnityScript.Lang.Array screenLimits;

    public playerControllerScript()
    {
        screenLimits = new UnityScript.Lang.Array();
    }

    public virtual void Start()
    {
    }

    /// <summary>
    /// Holding space adds the elapsed time to the charge; on the first physics step after release a
    /// bullet is fired with force proportional to it, e.g. 0.5 s held gives 1500 units, and the
    /// charge is spent.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if (Input.GetKey("space"))
        {
            amountOfForce += Time.deltaTime;
        }
        else if (amountOfForce > 0)
        {
            Rigidbody newBullet = null;
            newBullet = (Rigidbody)Instantiate(bullet, transform.position, transform.rotation);
            newBullet.AddRelativeForce(Vector3.up * amountOfForce * 3000);
            amountOfForce = 0;
        }
        else
        {
            amountOfForce = 0;
        }
    }

    public virtual void Update()
    {
        object numberOfDucks = duckGeneratorScript.numberOfDucks;
        // Losing the last life stores the score in PlayerPrefs for the scene loaded next; it
        // takes the place of the ducks check in that frame.
        if (menuSceneScript.playerLives <= 0)
        {
            PlayerPrefs.SetInt("score", menuSceneScript.playerScore);
            Application.LoadLevel(4);
        }
        else if (RuntimeServices.EqualityOperator(numberOfDucks, 0))
        {
            Application.LoadLevel(2);
        }
        float translatePlayerHorizontal = default(float);
        // Horizontal input is scaled by speed and frame time and applied along local left, e.g.
        // speed 10, axis 1 and 0.02 s gives 0.2 units.
        translatePlayerHorizontal = playerSpeed * Input.GetAxis("Horizontal") * Time.deltaTime;
        transform.Translate(Vector3.left * translatePlayerHorizontal);
        screenLimits[0] = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 5)).x;
        screenLimits[1] = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 5)).x;
        screenLimits[2] = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 5)).y;
        screenLimits[3] = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 5)).y;
        // The player's height is set each frame to a y derived from the bottom limit, so vertical
        // movement never carries over.
        float yLowerBound = Camera.main.ScreenToWorldPoint(new Vector3(0, RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", screenLimits[3], 50)), 5)).y;
        Vector3 playerPosition = transform.position;
        playerPosition.y = yLowerBound;
        transform.position = playerPosition;
        float xPosition = default(float);
        xPosition = transform.position.x;
        // Once the player comes within 0.75 units of the left edge it moves to 0.75 inside the
        // right edge, and the next check mirrors this for the right side. Both checks use the x
        // read before either move.
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", xPosition - 0.75f, screenLimits[0])))
        {
            float xBound = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 5)).x - 0.75f;
            playerPosition = transform.position;
            playerPosition.x = xBound;
            transform.position = playerPosition;
        }
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", xPosition + 0.75f, screenLimits[1])))
        {
            float xBound = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 5)).x + 0.75f;
            playerPosition = transform.position;
            playerPosition.x = xBound;
            transform.position = playerPosition;
        }
        float yPosition = default(float);
        yPosition = transform.position.y;
        // These vertical checks compare the already pinned height and swap in the opposite limit
        // when it lies outside the top or bottom.
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", yPosition, screenLimits[2])))
        {
            object yBound = screenLimits[3];
            playerPosition = transform.position;
            playerPosition.y = RuntimeServices.UnboxSingle(yBound);
            transform.position = playerPosition;
        }
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", yPosition, screenLimits[3])))
        {
            object yBound = screenLimits[2];
            playerPosition = transform.position;
            playerPosition.y = RuntimeServices.UnboxSingle(yBound);
            transform.position = playerPosition;
        }
    }

    public virtual void OnGUI()
    {
        GUI.skin = theme;
        // Score and lives come from the static fields in menuSceneScript, so they show the values
        // kept across scenes.
        GUI.Label(new Rect(5, 5, 100, 40), RuntimeServices.op_Addition("Score: ", menuSceneScript.playerScore));
        GUI.Label(new Rect(5, 25, 100, 40), RuntimeServices.op_Addition("Lives: ", menuSceneScript.playerLives));
        GUI.Label(new Rect(Screen.width / 2 - 80, 5, 230, 80), menuSceneScript.playerName);
        GUI.Label(new Rect(Screen.width - 80, 5, 70, 40), "Level 1");
    }

    public virtual void Main()
    {
    }
}
