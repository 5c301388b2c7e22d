// Stand-in for the Unity engine's player loop: the messages that it sends to scripts by name
// (Awake, OnEnable, OnDisable, Start, Update, LateUpdate and any other), coroutines and the frame
// clock. The console example (example/) calls Reset and RunFrame; the engine itself is not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, int resumeFrame)> coroutines = new List<(MonoBehaviour, IEnumerator, int)>();
        internal static int frame;

        /// <summary>Forgets the last scene, as a new launch of the program does.</summary>
        public static void Reset()
        {
            roots.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            frame = 0;
            Social.Active = null;
        }

        /// <summary>One frame: Start before a script's first Update, then Update, the coroutines,
        /// LateUpdate and the deferred destroys; the clock moves on by Time.deltaTime.</summary>
        public static void RunFrame()
        {
            frame++;
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour s in scripts.Where(s => Runs(s) && !s.started))
            {
                s.started = true;
                Send(s, "Start");
            }
            foreach (MonoBehaviour s in scripts.Where(s => Runs(s) && s.started))
                Send(s, "Update");
            foreach (var c in coroutines.ToList())
            {
                coroutines.Remove(c);
                if (!c.owner || !c.owner.gameObject.activeInHierarchy)
                    continue;
                if (c.resumeFrame > frame)
                    coroutines.Add(c);
                else
                    Step(c.owner, c.routine);
            }
            foreach (MonoBehaviour s in scripts.Where(Runs))
                Send(s, "LateUpdate");
            foreach (GameObject go in destroyQueue.ToList())
            {
                if (!go)
                    continue;
                if (go.activeInHierarchy)
                    Activate(go, false);
                go.transform.Detach();
                MarkDestroyed(go);
            }
            destroyQueue.Clear();
        }

        /// <summary>Sends a message to every script on an active object, as the engine does with
        /// OnApplicationPause.</summary>
        public static void SendToAll(string message, params object[] args)
        {
            foreach (MonoBehaviour s in Scripts())
                if (Runs(s))
                    Send(s, message, args);
        }

        static List<MonoBehaviour> Scripts() => All().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();

        internal static IEnumerable<GameObject> All()
        {
            foreach (GameObject root in roots.ToList())
                foreach (GameObject go in Tree(root))
                    yield return go;
        }

        /// <summary>The object and all below it; with activeOnly, what is switched off below it
        /// is left out with its children.</summary>
        static IEnumerable<GameObject> Tree(GameObject go, bool activeOnly = false)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                if (!activeOnly || child.gameObject.activeSelf)
                    foreach (GameObject below in Tree(child.gameObject, activeOnly))
                        yield return below;
        }

        static bool Runs(MonoBehaviour s) => s && s.awoken && s.enabled && s.gameObject.activeInHierarchy;

        /// <summary>An object that became active wakes with what is active below it: Awake once,
        /// then OnEnable; one that stopped being active gets OnDisable.</summary>
        internal static void Activate(GameObject top, bool on)
        {
            foreach (GameObject go in Tree(top, true).ToList())
                foreach (MonoBehaviour s in go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (go.activeInHierarchy != on)
                        break;
                    if (on)
                        Wake(s);
                    else if (s.awoken && s.enabled)
                        Send(s, "OnDisable");
                }
        }

        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour s))
                return;
            if (!s.awoken)
            {
                s.awoken = true;
                Send(s, "Awake");
            }
            if (s.enabled && s.gameObject.activeInHierarchy)
                Send(s, "OnEnable");
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
                c.destroyed = true;
            foreach (Transform child in go.transform.children)
                MarkDestroyed(child.gameObject);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Calls a script's method by name, private ones included; an exception is
        /// printed and the frame goes on, as in the engine.</summary>
        internal static void Send(MonoBehaviour s, string message, params object[] args)
        {
            var key = (s.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = s.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                Run(() => method.Invoke(s, method.GetParameters().Length == 0 ? null : args));
        }

        /// <summary>Runs a piece of script code; what it throws is printed, as in the engine.</summary>
        public static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Console.WriteLine((e is TargetInvocationException ? e.InnerException : e).ToString());
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) => Step(owner, routine);

        static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            bool more = false;
            Run(() => more = routine.MoveNext());
            if (!more)
                return;
            int frames = routine.Current is WaitForSeconds wait ? (int)Math.Ceiling(wait.seconds * 60f - 0.001f) : 1;
            coroutines.Add((owner, routine, frame + Math.Max(frames, 1)));
        }
    }
}
