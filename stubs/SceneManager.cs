// Stand-in for the engine's player loop (UnityEngine.SceneManagement): the part of the engine that a host drives.
// The host gives the build's scene list (a name and a builder that lays out its objects) and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static int pending = -1;
        internal static double time;

        // destroys every object but those kept with DontDestroyOnLoad, then lays out the scene
        public static void Load(int index)
        {
            pending = -1;
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (!gameObject.keep) Object.Destroy(gameObject);
            }
            Application.loadedLevel = index;
            scenes[index].build();
        }

        // Start once before a behaviour's first Update, Update for each enabled behaviour on an active object,
        // then the Invokes that are due in scaled game time, then the level load asked for during the frame.
        // A load that a click asked for between frames ends the click's frame, before any time passes.
        public static void Frame(float seconds)
        {
            if (pending >= 0) Load(pending);
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(Running).ToList();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started && Running(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Running(behaviour)) Call(behaviour, "Update");
            }
            foreach (var invoke in invokes.Where(i => i.at <= time).ToList())
            {
                invokes.Remove(invoke);
                if (invoke.target != null) Call(invoke.target, invoke.method);
            }
            if (pending >= 0) Load(pending);
        }

        static bool Running(MonoBehaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeSelf;
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }
    }
}
