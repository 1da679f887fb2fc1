// A stand-in for the Unity engine: the engine's own part, which a host (the example, the tests)
// drives: scenes, frames, Awake/Start/Update, coroutines, keys, destruction and reported errors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public int frame;
            public float time;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pendingScene;
        static int frame;
        static double time;

        /// <summary>Every exception a script threw and every Debug.Log line, in order.</summary>
        public static readonly List<string> Reported = new List<string>();
        public static bool QuitRequested;

        /// <summary>The scene's objects, inactive ones too, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        public static void AddScene(string name, Action builder) { scenes[name] = builder; }

        /// <summary>An object outside the scene: Find does not see it and it runs no Awake, Start or Update.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, true); }

        public static void Hold(KeyCode key) { held.Add(key); }
        public static void Release(KeyCode key) { held.Remove(key); }

        public static void Report(string line)
        {
            Reported.Add(line);
            Console.WriteLine(line);
        }

        public static void Report(Exception e) { Report(e.GetType().Name + ": " + e.Message); }

        public static void Reset()
        {
            foreach (GameObject o in objects) MarkDestroyed(o);
            objects.Clear();
            behaviours.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            scenes.Clear();
            held.Clear();
            heldBefore.Clear();
            Reported.Clear();
            Shader.known.Clear();
            pendingScene = null;
            QuitRequested = false;
            frame = 0;
            time = 0;
            Time.time = Time.deltaTime = 0;
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad and runs the scene's builder.</summary>
        public static void Load(string scene)
        {
            Action builder;
            if (!scenes.TryGetValue(scene, out builder))
            {
                Report("No scene named " + scene);
                return;
            }
            foreach (GameObject o in objects)
            {
                if (!o.kept) MarkDestroyed(o);
            }
            RemoveDestroyed();
            Console.WriteLine("Scene loaded: " + scene);
            builder();
        }

        public static void Frame(float deltaTime)
        {
            frame++;
            time += deltaTime;
            Time.deltaTime = deltaTime;
            Time.time = (float)time;
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour b = behaviours[i];
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            // Only Start and Update are called here, with no FixedUpdate, LateUpdate or OnEnable
            // and no enabled flag, unlike Unity.
            for (int i = 0; i < behaviours.Count; i++)
            {
                if (behaviours[i].started && Runs(behaviours[i])) Call(behaviours[i], "Update");
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                // Coroutines end only when their owner is destroyed, not when its object is
                // deactivated, unlike Unity, which stops them on deactivation.
                if (c.owner == null) coroutines.Remove(c);
                else if (frame >= c.frame && Time.time >= c.time)
                {
                    coroutines.Remove(c);
                    Resume(c);
                }
            }
            foreach (Object o in destroyQueue.ToArray()) MarkDestroyed(o);
            destroyQueue.Clear();
            RemoveDestroyed();
            heldBefore = new HashSet<KeyCode>(held);
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                Load(scene);
            }
        }

        internal static void Stop(MonoBehaviour owner) { coroutines.RemoveAll(c => c.owner == owner); }

        internal static void RequestLoad(string scene) { pendingScene = scene; }

        static bool Runs(MonoBehaviour b) { return b && b.gameObject.activeInHierarchy; }

        internal static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                m?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        // Runs a coroutine up to its next yield: null waits one frame, WaitForSeconds that long.
        internal static void Resume(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Report(e);
                return;
            }
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.frame = frame + 1;
            c.time = wait == null ? 0 : Time.time + wait.seconds;
            coroutines.Add(c);
        }

        /// <summary>
        /// Destroyed behaviours get no OnDisable or OnDestroy call, unlike Unity.
        /// </summary>
        static void MarkDestroyed(Object o)
        {
            o.destroyed = true;
            if (!(o is GameObject go)) return;
            foreach (Component component in go.components) component.destroyed = true;
            foreach (GameObject child in objects.FindAll(x => ReferenceEquals(x.transform.parent, go.transform))) MarkDestroyed(child);
        }

        static void RemoveDestroyed()
        {
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
        }
    }
}
