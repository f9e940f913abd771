// Stand-in for the Unity engine's player loop (Unity is not rebuilt): the host (example/, tests)
// registers the code that builds each scene and drives frames of a fixed time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool building;
        internal static string pendingScene;
        static int frame;
        static readonly List<Timer> timers = new List<Timer>();

        class Timer
        {
            public MonoBehaviour owner;
            public double due;
            public int minFrame;
            public float repeat;
            public string method;
            public IEnumerator routine;
        }

        // Runs the builder with Awake and OnEnable held back until every field is set.
        public static void Build(Action builder)
        {
            building = true;
            try { builder(); }
            finally { building = false; }
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null)
                    go.Activate();
        }

        public static void Frame()
        {
            frame++;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour mb in Behaviours())
                if (!mb.started && mb && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    mb.Send("Start");
                }
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.started && mb && mb.isActiveAndEnabled)
                    mb.Send("Update");
            RunTimers();
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.started && mb && mb.isActiveAndEnabled)
                    mb.Send("LateUpdate");
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                foreach (GameObject go in objects.ToArray())
                    if (go.transform.parent == null && !go.keep)
                        Object.Destroy(go);
                Build(scenes[name]);
            }
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - FrameTime / 2; t += FrameTime)
                Frame();
        }

        // Destroys every object, kept ones too, and clears the timers and the global settings.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                Object.Destroy(go);
            timers.Clear();
            pendingScene = null;
            Time.timeScale = 1;
            AudioListener.volume = 1;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static void Schedule(MonoBehaviour owner, string method, float delay, float repeat)
        {
            timers.Add(new Timer { owner = owner, method = method, due = Time.time + delay, minFrame = frame + 1, repeat = repeat });
        }

        // Runs the coroutine up to its next yield and waits as that yield says.
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            timers.Add(new Timer { owner = owner, routine = routine, due = Time.time + (wait == null ? 0 : wait.seconds), minFrame = frame + 1 });
        }

        static void RunTimers()
        {
            foreach (Timer t in timers.ToArray())
            {
                // Only a destroyed owner drops its timers. Unity stops coroutines when their
                // GameObject is deactivated, but here they go on.
                if (!t.owner)
                    timers.Remove(t);
                else if (frame >= t.minFrame && Time.time + 1e-6 >= t.due)
                {
                    if (t.routine != null || t.repeat < 0)
                        timers.Remove(t);
                    else
                        t.due += t.repeat;
                    if (t.routine != null)
                        Step(t.owner, t.routine);
                    else
                        t.owner.Send(t.method);
                }
            }
        }
    }
}
