// A plain stand-in of the Unity engine's screen, time, input, GUI and saved preferences, as the scripts
// in src/ call them; not the real engine. stubs/Player sets the input of each frame.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width => 1024;
        public static int height => 768;
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
    }

    public static class Input
    {
        /// <summary>
        /// The key held in this frame ("space", "left" or "right"), or null.
        /// </summary>
        public static string key;
        internal static string previousKey;

        public static bool GetKey(string name)
        {
            return key == name;
        }

        public static bool GetKeyUp(string name)
        {
            return previousKey == name && key != name;
        }

        public static float GetAxis(string axisName)
        {
            return axisName != "Horizontal" ? 0 : key == "right" ? 1 : key == "left" ? -1 : 0;
        }
    }

    public static class GUI
    {
        public static GUISkin skin;
        /// <summary>
        /// The label of the button clicked and the text typed in this frame, or null.
        /// </summary>
        public static string clicked, typed;
        /// <summary>
        /// What the last frame drew, in order: "label TEXT", "button TEXT", "field TEXT".
        /// </summary>
        public static readonly List<string> drawn = new List<string>();

        public static void Label(Rect position, string text)
        {
            drawn.Add("label " + text);
        }

        public static bool Button(Rect position, string text)
        {
            drawn.Add("button " + text);
            return text == clicked;
        }

        public static string TextField(Rect position, string text, int maxLength)
        {
            text = text + typed;
            if (text.Length > maxLength)
            {
                text = text.Substring(0, maxLength);
            }
            drawn.Add("field " + text);
            return text;
        }
    }

    public static class PlayerPrefs
    {
        private static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

        /// <summary>
        /// Keeps the value and writes all keys to PlayerPrefs.txt, one key=value a line.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            values[key] = value;
            File.WriteAllLines("PlayerPrefs.txt", values.Select(p => p.Key + "=" + p.Value));
        }
    }
}
