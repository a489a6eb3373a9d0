// Stand-in for the Unity player loop (not a Unity API): the scene's objects, the messages sent to
// scripts by name, Invoke timers, end-of-frame destroys and scene loads. The host and the tests
// drive it: BuildScene builds a scene through SceneBuilder, Step runs frames of 0.02 s (one fixed
// step each: FixedUpdate, physics, triggers; then Update, due invokes, LateUpdate, OnGUI,
// destroys, scene load).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    public static class Engine
    {
        /// <summary>
        /// Every frame lasts exactly this long, so Time.time after n frames is n × 0.02 (50 frames
        /// give 1 s); in Unity the frame length follows real time and varies.
        /// </summary>
        public const float FrameTime = 0.02f;

        // Builds scene i (objects, components, inspector fields); set by the host.
        public static Action<int> SceneBuilder;
        // While on, new objects are prefabs (assets) instead of scene objects.
        public static bool MakingAssets;
        public static int ActiveScene { get; private set; }
        public static int FrameCount { get; private set; }
        // Exceptions thrown by the game's scripts; the loop reports them and goes on, as Unity does.
        public static readonly List<Exception> Errors = new List<Exception>();
        public static int ScreenWidth = 1280, ScreenHeight = 800;

        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<MonoBehaviour> awakeQueue;
        static int pendingScene = -1;

        class Timer { public MonoBehaviour target; public string method; public float due, rate; }

        // Forgets every object, timer and error and sets the clock to zero.
        public static void Reset()
        {
            foreach (GameObject g in roots.ToArray()) DestroyNow(g);
            roots.Clear(); behaviours.Clear(); destroyQueue.Clear(); timers.Clear(); Errors.Clear();
            pendingScene = -1; FrameCount = 0; ActiveScene = 0; Time.time = 0;
            Input.Clear();
        }

        public static void BuildScene(int index)
        {
            ActiveScene = index;
            awakeQueue = new List<MonoBehaviour>();
            try { SceneBuilder?.Invoke(index); }
            finally
            {
                List<MonoBehaviour> queue = awakeQueue;
                awakeQueue = null;
                foreach (MonoBehaviour b in queue) Awake(b);
            }
        }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) Frame();
        }

        static void Frame()
        {
            FrameCount++;
            Time.time = FrameCount * FrameTime;
            Input.BeginFrame();
            // deltaTime stays 0.02 for every message in the frame; in Unity, Update sees the real
            // frame length and only FixedUpdate sees the fixed step.
            Time.deltaTime = FrameTime;
            // Exactly one fixed step runs per frame, always ahead of Update; Unity may run none or
            // several in a frame, depending on the time that has passed.
            Run("FixedUpdate");
            Physics.Step(FrameTime);
            Run("Update");
            RunTimers();
            Run("LateUpdate");
            // OnGUI is sent once per frame here; Unity can send it several times a frame, once for
            // each GUI event such as layout and repaint.
            Run("OnGUI");
            foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
            destroyQueue.Clear();
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                foreach (GameObject g in roots.ToArray()) if (!g.keptOnLoad) DestroyNow(g);
                BuildScene(index);
            }
        }

        static void Run(string message)
        {
            StartPending();
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && Live(b)) Call(b, message);
        }

        // Start runs once, before the first FixedUpdate or Update of each enabled script.
        static void StartPending()
        {
            for (bool again = true; again;)
            {
                again = false;
                foreach (MonoBehaviour b in behaviours.ToArray())
                {
                    if (b.started || !b.awoken || !Live(b)) continue;
                    b.started = true;
                    again = true;
                    Call(b, "Start");
                }
            }
        }

        static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        static void RunTimers()
        {
            float now = Time.time + 1e-4f;
            foreach (Timer t in timers.Where(x => x.due <= now).OrderBy(x => x.due).ToArray())
            {
                if (!timers.Contains(t)) continue;
                if (t.rate >= 0) t.due += t.rate; else timers.Remove(t);
                if (!t.target.destroyed && t.target.gameObject.activeInHierarchy) Call(t.target, t.method);
            }
        }

        internal static void Schedule(MonoBehaviour b, string method, float delay, float rate)
        {
            timers.Add(new Timer { target = b, method = method, due = Time.time + delay, rate = rate });
        }

        internal static void Cancel(MonoBehaviour b, string method)
        {
            timers.RemoveAll(t => t.target == (object)b && (method == null || t.method == method));
        }

        // Calls a message by name, private ones too; an exception is reported and the loop goes on.
        public static void Call(Component c, string message, params object[] args)
        {
            MethodInfo m = Method(c.GetType(), message, args.Length);
            if (m == null) return;
            try { m.Invoke(c, args.Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        // Sends a message to every script on the object, as collision and trigger messages go.
        public static void SendMessage(GameObject g, string message, object arg)
        {
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) Call(c, message, arg);
        }

        static MethodInfo Method(Type type, string name, int argCount)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount);
            return methods[(type, name)] = m;
        }

        public static void Report(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(e);
        }

        internal static void Register(GameObject g) { if (!g.isAsset) roots.Add(g); }
        internal static void Root(GameObject g) { if (!g.isAsset && !roots.Contains(g)) roots.Add(g); }
        internal static void Unroot(GameObject g) { roots.Remove(g); }

        internal static void Reparented(GameObject g, bool wasActive)
        {
            if (!g.isAsset && !wasActive && g.activeInHierarchy) WakeUp(g);
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour b && !c.gameObject.isAsset)
            {
                behaviours.Add(b);
                if (c.gameObject.activeInHierarchy) Awake(b);
            }
        }

        // A copy made by Instantiate joins the scene unless it was put under a prefab.
        internal static void Adopt(GameObject copy)
        {
            Transform p = copy.transform.parent;
            if (p != null && p.gameObject.isAsset) return;
            var all = new List<GameObject>();
            Collect(copy, all);
            foreach (GameObject g in all) g.isAsset = false;
            if (p == null) roots.Add(copy);
            foreach (GameObject g in all)
                foreach (Component c in g.components) if (c is MonoBehaviour b) behaviours.Add(b);
            if (copy.activeInHierarchy) WakeUp(copy);
        }

        internal static void WakeUp(GameObject g)
        {
            if (g.isAsset || !g.selfActive) return;
            foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour b && !b.awoken) Awake(b);
            foreach (Transform t in g.transform.children.ToArray()) WakeUp(t.gameObject);
        }

        static void Awake(MonoBehaviour b)
        {
            if (b.awoken || b.destroyed) return;
            if (awakeQueue != null) { if (!awakeQueue.Contains(b)) awakeQueue.Add(b); return; }
            b.awoken = true;
            // Only Awake is sent; Unity follows Awake with OnEnable for an enabled script, and
            // OnEnable is never sent here.
            Call(b, "Awake");
        }

        static void Collect(GameObject g, List<GameObject> all)
        {
            all.Add(g);
            foreach (Transform t in g.transform.children) Collect(t.gameObject, all);
        }

        internal static void QueueDestroy(Object o) { if (!destroyQueue.Contains(o)) destroyQueue.Add(o); }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                var all = new List<GameObject>();
                Collect(g, all);
                Transform p = g.transform.parent;
                if (p != null) p.children.Remove(g.transform); else roots.Remove(g);
                foreach (GameObject x in all)
                {
                    foreach (Component c in x.components) Remove(c);
                    x.destroyed = true;
                }
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                Remove(c);
            }
            else o.destroyed = true;
        }

        static void Remove(Component c)
        {
            c.destroyed = true;
            c.OnRemoved();
            // A destroyed script gets no message here; Unity sends it OnDestroy when its object
            // had been active, and OnDisable as well if the script was enabled.
            if (c is MonoBehaviour b) { behaviours.Remove(b); Cancel(b, null); }
        }

        internal static void LoadScene(int index) { pendingScene = index; }

        public static GameObject Find(string name)
        {
            foreach (GameObject r in roots.ToArray())
            {
                GameObject g = Find(r, name);
                if (g != null) return g;
            }
            return null;
        }

        static GameObject Find(GameObject g, string name)
        {
            if (!g.selfActive || g.destroyed) return null;
            if (g.name == name) return g;
            foreach (Transform t in g.transform.children)
            {
                GameObject f = Find(t.gameObject, name);
                if (f != null) return f;
            }
            return null;
        }

        public static GameObject[] FindWithTag(string tag)
        {
            var all = new List<GameObject>();
            foreach (GameObject r in roots) if (r.selfActive) Collect(r, all);
            return all.Where(g => g.tag == tag && g.activeInHierarchy && !g.destroyed).ToArray();
        }

        // Every scene object, for the host's look-ups (inactive ones included).
        public static IEnumerable<GameObject> AllObjects()
        {
            var all = new List<GameObject>();
            foreach (GameObject r in roots) Collect(r, all);
            return all;
        }
    }
}
