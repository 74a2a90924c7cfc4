// Stand-in for the Unity engine's player loop (UnityEngine): the host side that the example and
// the tests drive. Scene builders are registered in build order; a frame runs Start, FixedUpdate
// in steps of 0.02 s of scaled time with physics and trigger messages, Update, Invokes,
// coroutines and LateUpdate, then any scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public const float FrameTime = 0.02f;

        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        internal static Scene activeScene;
        static int sceneToLoad = -1;
        static bool building;
        static float fixedTime;
        static int frame;
        public static bool quit;

        internal record Pending(MonoBehaviour owner, string method, float at);

        /// <summary>Starts over with the given scene, on the PlayerPrefs kept in the given file.</summary>
        public static void Start(string scene, string prefsFile = null)
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            foreach (var g in objects.ToList()) Destroy(g);
            invokes.Clear(); coroutines.Clear(); touching.Clear(); keys.Clear(); pressed.Clear();
            Time.time = Time.unscaledTime = fixedTime = 0; Time.timeScale = 1;
            AudioListener.pause = false; AudioListener.volume = 1;
            PlayerPrefs.Open(prefsFile);
            Social.reported.Clear();
            Social.localUser.authenticated = false;
            Advertisements.Advertisement.result = Advertisements.ShowResult.Finished;
            quit = false;
            Load(SceneIndex(scene));
        }

        /// <summary>The components of a type on active objects, in the scene's order.</summary>
        public static IEnumerable<T> All<T>() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToList();

        public static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        internal static void RequestLoad(int index) => sceneToLoad = index;

        /// <summary>Holds a key down for the next frame.</summary>
        public static void Press(KeyCode key) => pressed.Add(key);

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime) && !quit; i++) Frame();
        }

        public static void Frame()
        {
            keys.Clear(); keys.UnionWith(pressed); pressed.Clear();
            frame++;
            // Every frame is a fixed 0.02 s of real time whatever the load, where Unity's frame
            // lengths vary.
            Time.unscaledTime += FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Starts();
            fixedTime += Time.deltaTime;
            while (fixedTime >= Time.fixedDeltaTime - 1e-5f)
            {
                fixedTime -= Time.fixedDeltaTime;
                float frameDelta = Time.deltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Send("FixedUpdate");
                // Bodies only move by their velocity: no gravity and no collision response, unlike
                // Unity's physics.
                foreach (var body in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>()).Where(b => !b.isKinematic).ToList())
                    body.transform.position += body.velocity * Time.fixedDeltaTime;
                Triggers();
                Time.deltaTime = frameDelta;
            }
            Send("Update");
            foreach (var i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (i.owner) Call(i.owner, i.method);
            }
            foreach (var c in coroutines.ToList())
                if (coroutines.Contains(c) && c.resumeAt <= Time.time && c.resumeFrame <= frame) Step(c);
            Send("LateUpdate");
            if (sceneToLoad >= 0) Load(sceneToLoad);
        }

        static void Load(int index)
        {
            sceneToLoad = -1;
            foreach (var g in objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) Destroy(g);
            activeScene = new Scene(scenes[index].name, index);
            int first = objects.Count;
            building = true;
            scenes[index].build();
            building = false;
            foreach (var g in objects.Skip(first).Where(g => g.transform.parent == null).ToList())
                if (g.activeInHierarchy) Awaken(g);
        }

        internal static void Destroy(GameObject g)
        {
            foreach (var child in g.transform.children.ToList()) Destroy(child.gameObject);
            g.transform.SetParent(null, false);
            g.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
            objects.Remove(g);
        }

        // Awake for each behaviour of an object that has just become active, and of its children.
        internal static void Awaken(GameObject g)
        {
            if (building) return;
            foreach (var b in g.GetComponentsInChildren<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        static void Starts()
        {
            List<MonoBehaviour> due;
            while ((due = Behaviours().Where(b => !b.started && b.awoken && b.isActiveAndEnabled).ToList()).Count > 0)
                foreach (var b in due)
                {
                    b.started = true;
                    Call(b, "Start");
                }
        }

        static IEnumerable<MonoBehaviour> Behaviours() => objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        static void Send(string message)
        {
            foreach (var b in Behaviours())
                if (b.started && b.isActiveAndEnabled) Call(b, message);
        }

        internal static void Call(MonoBehaviour b, string name, object argument = null)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = b.GetType().GetMethod(name, Any);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { argument }); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var c = new Coroutine { owner = owner, routine = routine, name = name };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        // Runs a coroutine to its next yield; it ends with its object's deactivation.
        static void Step(Coroutine c)
        {
            if (!c.owner.gameObject.activeInHierarchy || !c.routine.MoveNext())
            {
                coroutines.Remove(c);
                return;
            }
            // Any other yielded value, a nested coroutine included, waits one frame only, where
            // Unity would wait for that coroutine to finish.
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            c.resumeFrame = frame + 1;
        }

        // Each overlapping pair of enabled colliders, one a trigger and one with a Rigidbody.
        static void Triggers()
        {
            var colliders = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToList();
            var bodies = colliders.Select(c => c.GetComponent<Rigidbody>() != null).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && (bodies[i] || bodies[j]) && a.gameObject != b.gameObject && a.Overlaps(b))
                        now.Add((a, b));
                }
            var live = colliders.ToHashSet();
            foreach (var p in now)
                Touch(p, touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var p in touching.Where(p => !now.Contains(p) && live.Contains(p.Item1) && live.Contains(p.Item2)).ToList())
                Touch(p, "OnTriggerExit");
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Touch((Collider a, Collider b) p, string message)
        {
            foreach (var m in p.a.GetComponents<MonoBehaviour>()) if (p.a.gameObject.activeInHierarchy && p.b.enabled) Call(m, message, p.b);
            foreach (var m in p.b.GetComponents<MonoBehaviour>()) if (p.b.gameObject.activeInHierarchy && p.a.enabled) Call(m, message, p.a);
        }
    }
}
