using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

/// <summary>
/// Plays the game through stubs/Player's commands, as a person at the console would, and reads its
/// screens.
/// </summary>
internal class Game
{
    public string Screen = Program.Start();

    public string Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Screen = Program.Command(command);
        }
        return Screen;
    }

    public string[] Lines => Screen.Split('\n');
    public int Scene => int.Parse(Lines[0].Substring("scene ".Length));
    public int Score => int.Parse(Lines.First(l => l.StartsWith("label Score: ")).Substring("label Score: ".Length));

    /// <summary>
    /// The objects in view: tag, x, y, material.
    /// </summary>
    public List<(string tag, float x, float y, string material)> Objects => Lines
        .Select(l => l.Split(' '))
        .Where(w => w.Length == 4 && !new[] { "scene", "label", "button", "field" }.Contains(w[0]))
        .Select(w => (w[0], float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture), w[3]))
        .ToList();

    /// <summary>
    /// Walks under the nearest still target, or waits until a moving row brings one over the
    /// player, fires and waits for the shot; true when the score went up.
    /// </summary>
    public bool Shoot(string tag)
    {
        int score = Score;
        while (true)
        {
            float before = Objects.Where(o => o.material == tag).Min(o => o.x);
            Do("wait 0");
            List<(string tag, float x, float y, string material)> row = Objects.Where(o => o.material == tag).ToList();
            float cowboy = Objects.First(o => o.tag == "cowboy").x;
            float step = Math.Sign(row.Min(o => o.x) - before) * 0.2f;
            if (step == 0)
            {
                int frames = (int)Math.Round((row.OrderBy(o => Math.Abs(o.x - cowboy)).First().x - cowboy) / 0.4f);
                if (frames != 0)
                {
                    Do((frames > 0 ? "hold right " : "hold left ") + Math.Abs(frames));
                    continue;
                }
            }
            else if (!row.Any(o => Math.Abs(o.x + step * 74 - cowboy) < 0.2f))
            {
                continue;
            }
            Do("hold space 40", "wait 40");
            return Score > score;
        }
    }

    /// <summary>
    /// Shoots until the scene changes, stepping aside while each hit one falls.
    /// </summary>
    public void Clear(string tag)
    {
        int scene = Scene;
        while (Scene == scene)
        {
            if (!Objects.Any(o => o.material == tag))
            {
                Do("wait 0");
            }
            else if (Shoot(tag))
            {
                Do("hold right 10", "wait 130");
                if (Scene == scene)
                {
                    Do("hold left 10");
                }
            }
        }
    }
}
