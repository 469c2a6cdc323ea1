// A plain stand-in of the Unity engine's Application, not the real engine: it holds the open scene and
// runs its frames as the engine does, for stubs/Player.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// Set by the host: the objects of scene n, in the order they enter it. Prefabs stay out.
        /// </summary>
        public static Func<int, GameObject[]> buildScene;
        public static int loadedLevel;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        private static int levelToLoad = -1;
        private static bool quitting;

        /// <summary>
        /// The whole scene is replaced after this frame; the last call in a frame wins.
        /// </summary>
        public static void LoadLevel(int index)
        {
            levelToLoad = index;
        }

        public static void Quit()
        {
            quitting = true;
        }

        /// <summary>
        /// Runs one frame of the open scene; false when Quit was called in it.
        /// </summary>
        public static bool Frame()
        {
            if (levelToLoad >= 0)
            {
                objects.Clear();
                objects.AddRange(buildScene(levelToLoad));
                loadedLevel = levelToLoad;
                levelToLoad = -1;
            }
            SendToAll("FixedUpdate");
            Physics.Simulate();
            SendToAll("Update");
            GUI.drawn.Clear();
            SendToAll("OnGUI");
            Camera camera = Camera.main;
            foreach (GameObject o in objects.ToArray())
            {
                Renderer renderer = o.renderer;
                if (renderer == null)
                {
                    continue;
                }
                Vector3 point = camera.WorldToScreenPoint(o.transform.position);
                bool inView = point.x >= 0 && point.x <= Screen.width && point.y >= 0 && point.y <= Screen.height;
                if (renderer.isVisible && !inView)
                {
                    Send(o, "OnBecameInvisible", null);
                }
                renderer.isVisible = inView;
            }
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            Input.previousKey = Input.key;
            bool running = !quitting;
            quitting = false;
            return running;
        }

        /// <summary>
        /// Starts every object not started yet, also those made during a Start, then sends the
        /// message to the objects in the order they entered the scene.
        /// </summary>
        private static void SendToAll(string message)
        {
            for (int i = 0; i < objects.Count; i++)
            {
                if (!objects[i].started)
                {
                    objects[i].started = true;
                    Send(objects[i], "Start", null);
                }
            }
            foreach (GameObject o in objects.ToArray())
            {
                Send(o, message, null);
            }
        }

        /// <summary>
        /// Calls the method of that name on each of the object's behaviours that has one.
        /// </summary>
        internal static void Send(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { argument }, null);
            }
        }
    }
}
