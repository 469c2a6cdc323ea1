// A console stand-in for the Unity player, not the real host: it builds scenes 0-4 as the engine would
// load them, runs their frames and prints each screen, from typed commands.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Console.Write(Start());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string screen = Command(line);
            if (screen == null)
            {
                return;
            }
            Console.Write(screen);
        }
    }

    /// <summary>
    /// Loads scene 0 and returns its screen.
    /// </summary>
    public static string Start()
    {
        Application.buildScene = BuildScene;
        Application.LoadLevel(0);
        return Command("wait 0");
    }

    /// <summary>
    /// Runs one command ("type TEXT", "click LABEL", "hold KEY N", "wait N"), then a frame with nothing
    /// pressed, and returns that frame's screen; null once the game has quit.
    /// </summary>
    public static string Command(string line)
    {
        string[] words = line.Split(' ');
        string rest = line.Length > words[0].Length ? line.Substring(words[0].Length + 1) : "";
        int frames = 1;
        bool known = words[0] == "type" || words[0] == "click"
            || words[0] == "hold" && words.Length == 3 && int.TryParse(words[2], out frames)
            || words[0] == "wait" && words.Length == 2 && int.TryParse(words[1], out frames);
        if (!known)
        {
            return "unknown command: " + line + "\n";
        }
        for (int i = 0; i < frames; i++)
        {
            if (!Frame(words[0] == "hold" ? words[1] : null, words[0] == "click" ? rest : null, words[0] == "type" ? rest : null))
            {
                return null;
            }
        }
        return Frame(null, null, null) ? Screen() : null;
    }

    private static bool Frame(string key, string clicked, string typed)
    {
        Input.key = key;
        GUI.clicked = clicked;
        GUI.typed = typed;
        return Application.Frame();
    }

    /// <summary>
    /// "scene N", a line for each GUI call, then "TAG X Y MATERIAL" for each object in view.
    /// </summary>
    private static string Screen()
    {
        StringBuilder screen = new StringBuilder("scene " + Application.loadedLevel + "\n");
        foreach (string drawn in GUI.drawn)
        {
            screen.Append(drawn + "\n");
        }
        foreach (GameObject o in Application.objects)
        {
            if (o.renderer != null && o.renderer.isVisible)
            {
                Vector3 position = o.transform.position;
                screen.Append(string.Format(CultureInfo.InvariantCulture, "{0} {1:0.0} {2:0.0} {3}\n", o.tag, position.x, position.y, o.renderer.material.name));
            }
        }
        return screen.ToString();
    }

    /// <summary>
    /// The objects of each scene as the saved scenes hold them, in the order they enter it; prefabs
    /// stay out. The camera sits above the origin so that the bottom of the screen is y = 0, and the
    /// row at x = -17 keeps every target in view while it sweeps.
    /// </summary>
    private static GameObject[] BuildScene(int level)
    {
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>().orthographicSize = 20;
        camera.transform.position = new Vector3(0, 20, -5);
        GameObject scene = new GameObject("scene");
        scene.transform.position = new Vector3(-17, 0, 0);
        GUISkin theme = new GUISkin();
        if (level == 0)
        {
            menuSceneScript menu = scene.AddComponent<menuSceneScript>();
            menu.theme = theme;
            menu.pName = "";
            return new[] { camera, scene };
        }
        if (level == 4)
        {
            scene.AddComponent<highScoreSceneScript>().theme = theme;
            return new[] { camera, scene };
        }
        GameObject bullet = Body("Untagged", "bullet");
        bulletControllerScript shot = bullet.AddComponent<bulletControllerScript>();
        shot.duckMaterial = Paint("duckHit");
        shot.targetMaterial = Paint("targetHit");
        shot.targetTwoMaterial = Paint("targetTwoHit");
        string tag = level == 1 ? "duck" : level == 2 ? "target" : "targetTwo";
        GameObject target = Body(tag, tag);
        Material[] materials = { Paint(tag), Paint(tag + "Low") };
        GameObject cowboy = new GameObject("cowboy") { tag = "cowboy" };
        cowboy.AddComponent<Collider>().isTrigger = true;
        cowboy.AddComponent<Renderer>().material = Paint("cowboy");
        cowboy.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
        if (level == 1)
        {
            target.AddComponent<duckTargetScript>().duckMaterials = materials;
            scene.AddComponent<duckGeneratorScript>().duck = target.rigidbody;
            playerControllerScript player = cowboy.AddComponent<playerControllerScript>();
            player.theme = theme;
            player.bullet = bullet.rigidbody;
            player.playerSpeed = 20;
        }
        else if (level == 2)
        {
            target.AddComponent<targetScript>().targetMaterials = materials;
            levelTwoSceneScript row = scene.AddComponent<levelTwoSceneScript>();
            row.target = target.rigidbody;
            row.targetSpeed = 10;
            levelTwoPlayerControllerScript player = cowboy.AddComponent<levelTwoPlayerControllerScript>();
            player.theme = theme;
            player.bullet = bullet.rigidbody;
            player.playerSpeed = 20;
        }
        else
        {
            target.AddComponent<targetThreeScript>().targetThreeMaterials = materials;
            levelThreeSceneScript row = scene.AddComponent<levelThreeSceneScript>();
            row.target = target.rigidbody;
            row.targetSpeed = 10;
            levelThreePlayerControllerScript player = cowboy.AddComponent<levelThreePlayerControllerScript>();
            player.theme = theme;
            player.bullet = bullet.rigidbody;
            player.playerSpeed = 20;
        }
        return new[] { camera, scene, cowboy };
    }

    /// <summary>
    /// A prefab with a Rigidbody without gravity, a collider and a renderer.
    /// </summary>
    private static GameObject Body(string tag, string material)
    {
        GameObject body = new GameObject(tag) { tag = tag };
        body.AddComponent<Rigidbody>().useGravity = false;
        body.AddComponent<Collider>();
        body.AddComponent<Renderer>().material = Paint(material);
        return body;
    }

    private static Material Paint(string name)
    {
        return new Material { name = name };
    }
}
