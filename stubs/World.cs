// Stand-in for the Unity engine: the frames, coroutines, destroys and scene loads that Unity runs,
// driven by the host (the player and the tests).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class World
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();   // the host's scene builders
        public static string scene;                                                            // the active scene's name
        internal static double time;
        static int frameCount;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroys = new List<Object>();
        internal static List<Routine> routines = new List<Routine>();
        static List<MonoBehaviour> pending;                                                    // Awake waits while a scene loads
        internal static string nextScene;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator e;
            public string name;                                                                // the method's, when started by name
            public double until;
            public int frame;
        }

        /// <summary>
        /// Keeps a host-made object out of the scene: it gets no Awake, Start, Update or messages.
        /// </summary>
        public static void prefab(GameObject go)
        {
            go.prefab = true;
            objects.Remove(go);
        }

        /// <summary>
        /// One frame of Time.deltaTime: Start, Update, coroutines, then the end of the frame.
        /// </summary>
        public static void frame()
        {
            frameCount++;
            time += Time.deltaTime;
            foreach (MonoBehaviour b in behaviours())
            {
                if (!b.started)
                {
                    b.started = true;
                    safe(() => call(b, "Start"));
                }
            }
            foreach (MonoBehaviour b in behaviours())
            {
                if (b.started) safe(() => call(b, "Update"));
            }
            foreach (Routine r in routines.ToArray())
            {
                if (routines.Contains(r) && r.frame < frameCount && time >= r.until) safe(() => step(r));
            }
            if (nextScene != null) load();
            while (destroys.Count > 0)
            {
                Object o = destroys[0];
                destroys.RemoveAt(0);
                destroy(o);
            }
        }

        public static void run(float seconds)
        {
            for (double end = time + seconds; time < end;) frame();
        }

        /// <summary>
        /// Empties the world for the next test; saved PlayerPrefs are read again from their file.
        /// </summary>
        public static void reset()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = g.transform.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            destroys.Clear();
            routines.Clear();
            nextScene = scene = null;
            time = frameCount = 0;
            Input.mousePosition = Vector3.zero;
            Application.isMobilePlatform = Application.quitting = false;
            PlayerPrefs.values = null;
            Purchasing.UnityPurchasing.paid.Clear();
        }

        static List<MonoBehaviour> behaviours()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        static void load()
        {
            string name = nextScene;
            nextScene = null;
            foreach (GameObject g in objects.Where(g => !g.kept && !g.transform.parent).ToList()) destroy(g);
            scene = name;
            pending = new List<MonoBehaviour>();
            scenes[name]();
            List<MonoBehaviour> made = pending;
            pending = null;
            foreach (MonoBehaviour b in made) safe(() => call(b, "Awake"));
        }

        internal static void added(Component c)
        {
            if (c.gameObject.prefab || !(c is MonoBehaviour b)) return;
            if (pending != null) pending.Add(b);
            else call(b, "Awake");
        }

        internal static void destroy(Object o)
        {
            if (!o) return;
            if (o is GameObject g)
            {
                foreach (Transform t in g.transform.children.ToArray()) destroy(t.gameObject);
                foreach (Component c in g.components.ToArray()) destroy(c);
                g.transform.parent = null;
                g.transform.destroyed = true;
                objects.Remove(g);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour b)
                {
                    routines.RemoveAll(r => r.owner == b);
                    safe(() => call(b, "OnDestroy"));
                }
                c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
        }

        internal static void start(MonoBehaviour owner, IEnumerator e, string name = null)
        {
            Routine r = new Routine { owner = owner, e = e, name = name };
            routines.Add(r);
            step(r);
        }

        // Runs a coroutine to its next yield: null waits a frame, WaitForSeconds that much game time.
        static void step(Routine r)
        {
            r.frame = frameCount;
            bool more = false;
            try { more = r.e.MoveNext(); }
            finally { if (!more) routines.Remove(r); }
            if (more) r.until = r.e.Current is WaitForSeconds w ? time + w.seconds : 0;
        }

        static void call(MonoBehaviour b, string name)
        {
            MethodInfo m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) invoke(b, m);
        }

        internal static void invoke(object target, MethodInfo m, params object[] args)
        {
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        // As in Unity, an exception in one script is logged and the frame goes on.
        static void safe(Action a)
        {
            try { a(); }
            catch (Exception e) { Console.Error.WriteLine(e); }
        }
    }

    public static class Time
    {
        public static float deltaTime = 1f / 32;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The load happens at the end of the frame.
        public static void LoadScene(string sceneName) { World.nextScene = sceneName; }
    }
}
