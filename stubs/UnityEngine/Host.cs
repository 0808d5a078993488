// Stand-in for the game engine (UnityEngine): the host side. It keeps the objects of the loaded
// scenes, runs the fixed-step frame loop (lifecycle messages, coroutines, Invoke, 2D triggers,
// destroys at frame end), and holds the time, input and application state the scripts read.
// The player program (player/) and the tests drive it: Boot, Step, Run, Pause, Touch, Key.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameStep = 1f / 30f;
        public static TextWriter Output = Console.Out;
        // Raised once a frame after Update, coroutines and invokes (the tweens run from it).
        public static event Action FrameEnd;
        public static bool QuitRequested;
        public static int FrameCount;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool loading;
        static readonly List<(MonoBehaviour mb, string method, float due, float rate)> invokes = new List<(MonoBehaviour, string, float, float)>();
        static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static int pendingScene = -1;
        static Dictionary<FieldInfo, object> staticSnapshot;

        public static void Print(string line) { Output.WriteLine(line); Output.Flush(); }
        public static void Log(string line) { Console.Error.WriteLine(line); }

        // A fresh engine: statics as the program started, no objects, time 0; then scene 0.
        public static void Boot()
        {
            Reset();
            SceneManagement.SceneManager.LoadScene(0);
        }

        // Taken when the assembly loads, before any script or test has changed a static.
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void TakeSnapshot() { staticSnapshot = SnapshotStatics(); }

        public static void Reset()
        {
            RestoreStatics();
            foreach (var go in objects.ToList()) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
            objects.Clear(); Changed(); invokes.Clear(); destroys.Clear(); touching.Clear();
            FrameEnd = null;
            pendingScene = -1; QuitRequested = false; FrameCount = 0;
            Time.Reset(); Input.Clear();
            // Each fresh engine seeds Random with 1, so every run draws the same numbers. Unity
            // seeds Random differently on each start.
            Random.InitState(1);
        }

        // The scripts' statics live across scene loads; a new engine starts them over.
        static Dictionary<FieldInfo, object> SnapshotStatics()
        {
            var snap = new Dictionary<FieldInfo, object>();
            foreach (var t in typeof(Host).Assembly.GetTypes())
            {
                if (t.Namespace == "UnityEngine" || t.ContainsGenericParameters) continue;
                foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly) snap[f] = Copy(f.GetValue(null));
            }
            return snap;
        }
        static void RestoreStatics() { foreach (var kv in staticSnapshot) kv.Key.SetValue(null, Copy(kv.Value)); }
        static object Copy(object v)
        {
            if (v is Array a) return a.Clone();
            if (v is IList list && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), list);
            return v;
        }

        internal static void Register(GameObject go) { objects.Add(go); Changed(); }

        // The scene's objects in hierarchy order, kept until the hierarchy changes.
        static GameObject[] sceneObjects;
        internal static void Changed() { sceneObjects = null; }
        internal static GameObject[] AllSceneObjects()
        {
            if (sceneObjects == null)
                sceneObjects = objects.Where(go => go.InScene && go.transform.parent == null).SelectMany(Subtree).ToArray();
            return sceneObjects;
        }
        internal static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform c in go.transform.children.ToList())
                foreach (var g in Subtree(c.gameObject)) yield return g;
        }

        // Active or not, by name, or by a path of names from a root.
        public static GameObject FindAny(string name)
        {
            if (name.Contains("/")) { var p = FindPath(name, true); if (p != null) return p; }
            return AllSceneObjects().FirstOrDefault(g => g.name == name);
        }
        internal static GameObject FindPath(string path, bool includeInactive)
        {
            string[] parts = path.Split('/');
            foreach (var root in objects.Where(g => g.InScene && g.transform.parent == null && g.name == parts[0]))
            {
                Transform t = root.transform;
                for (int i = 1; i < parts.Length && t != null; i++) t = t.Find(parts[i]);
                if (t != null && (includeInactive || t.gameObject.activeInHierarchy)) return t.gameObject;
            }
            return null;
        }

        // ---- messages ----
        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            var key = (type, name, parameters);
            if (methodCache.TryGetValue(key, out var m)) return m;
            for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters && !x.IsGenericMethod);
            methodCache[key] = m;
            return m;
        }

        // Calls a method by name as SendMessage does: with the argument when it takes one, else without.
        internal static bool CallMessage(MonoBehaviour mb, string name, object arg, bool hasArg)
        {
            MethodInfo m = hasArg ? FindMethod(mb.GetType(), name, 1) : null;
            if (m == null) m = FindMethod(mb.GetType(), name, 0);
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 1 ? new[] { ConvertArg(arg, m.GetParameters()[0].ParameterType) } : null;
            object result = Invoke(mb, m, args);
            if (result is IEnumerator e && mb.gameObject.activeInHierarchy) mb.StartCoroutine(e);
            return true;
        }
        static object ConvertArg(object arg, Type to)
        {
            if (arg == null || to.IsInstanceOfType(arg)) return arg;
            if (to == typeof(Vector3) && arg is Vector2 v2) return (Vector3)v2;
            if (to == typeof(Vector2) && arg is Vector3 v3) return (Vector2)v3;
            return Convert.ChangeType(arg, to, System.Globalization.CultureInfo.InvariantCulture);
        }
        static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e) { ReportException(e.InnerException); return null; }
        }
        public static void ReportException(Exception e)
        {
            Log("exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }
        static void Message(MonoBehaviour mb, string name, params object[] args)
        {
            var m = FindMethod(mb.GetType(), name, args.Length);
            if (m == null) return;
            object result = Invoke(mb, m, args.Length == 0 ? null : args);
            if (result is IEnumerator e && !mb.destroyed && mb.gameObject.activeInHierarchy) mb.StartCoroutine(e);
        }

        // ---- lifecycle ----
        static IEnumerable<MonoBehaviour> Behaviours(GameObject go) => go.components.OfType<MonoBehaviour>().ToList();

        internal static void Wake(MonoBehaviour mb)
        {
            if (loading || mb.destroyed || !mb.gameObject.InScene || !mb.gameObject.activeInHierarchy) return;
            if (!mb.awoken) { mb.awoken = true; Message(mb, "Awake"); }
            if (mb.enabled && !mb.enableCalled && !mb.destroyed && mb.gameObject.activeInHierarchy) { mb.enableCalled = true; Message(mb, "OnEnable"); }
        }
        static void Sleep(MonoBehaviour mb)
        {
            mb.StopAllCoroutines();
            if (mb.enableCalled) { mb.enableCalled = false; Message(mb, "OnDisable"); }
        }

        // Wakes a whole subtree in order: Awake then OnEnable per behaviour, object by object.
        internal static void WakeTree(GameObject root)
        {
            foreach (var go in Subtree(root).ToList())
                if (go.activeInHierarchy)
                {
                    foreach (var an in go.components.OfType<Animator>()) an.played = 0;
                    foreach (var mb in Behaviours(go)) Wake(mb);
                }
        }

        internal static void ActivationChanged(GameObject go, bool before)
        {
            if (loading || !go.InScene || before == go.activeInHierarchy) return;
            if (go.activeInHierarchy) WakeTree(go);
            else
                foreach (var g in Subtree(go).ToList())
                    foreach (var mb in Behaviours(g)) Sleep(mb);
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (loading || !mb.gameObject.InScene || !mb.gameObject.activeInHierarchy) return;
            if (mb.enabled) Wake(mb);
            else if (mb.enableCalled) { mb.enableCalled = false; Message(mb, "OnDisable"); }
        }

        internal static void MarkPrefab(GameObject go, bool prefab)
        {
            Changed();
            foreach (var g in Subtree(go)) g.isPrefab = prefab;
        }

        // ---- destroy ----
        internal static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            destroys.Add((obj, t <= 0 ? -1 : Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                bool wasActive = go.activeInHierarchy;
                var tree = Subtree(go).ToList();
                foreach (var g in tree)
                    foreach (var mb in Behaviours(g))
                    {
                        if (wasActive) Sleep(mb);
                        if (mb.awoken) Message(mb, "OnDestroy");
                    }
                go.transform.parentTransform?.children.Remove(go.transform);
                foreach (var g in tree)
                {
                    foreach (var c in g.components) { c.destroyed = true; if (c is MonoBehaviour mb) mb.StopAllCoroutines(); }
                    g.destroyed = true;
                }
                objects.RemoveAll(g => g.destroyed);
                Changed();
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour mb) { Sleep(mb); if (mb.awoken) Message(mb, "OnDestroy"); }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        // ---- invoke ----
        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate) { invokes.Add((mb, method, Time.time + time, rate)); }
        internal static void CancelInvoke(MonoBehaviour mb, string method) { invokes.RemoveAll(i => i.mb == (object)mb && (method == null || i.method == method)); }

        // ---- coroutines ----
        internal static void Advance(Coroutine co)
        {
            if (!co.owner.gameObject.activeInHierarchy && !loading)
            {
                Log("error: coroutine couldn't be started because " + co.owner.name + " is inactive");
                co.done = true; co.owner.coroutines.Remove(co);
                return;
            }
            co.resumeAtScaled = -1; co.resumeAtRealtime = -1; co.waitFor = null;
            co.frame = FrameCount;
            while (!co.done && co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { ReportException(e); moved = false; co.stack.Clear(); }
                if (co.done) return;
                if (!moved) { co.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                if (y is WaitForSeconds w) co.resumeAtScaled = Time.time + w.seconds;
                else if (y is WaitForSecondsRealtime r) co.resumeAtRealtime = Time.realtimeSinceStartup + r.seconds;
                else if (y is Coroutine c) co.waitFor = c;
                return;
            }
            co.done = true;
            co.owner.coroutines.Remove(co);
        }

        static bool Ready(Coroutine co)
        {
            if (co.frame >= FrameCount) return false;
            if (co.resumeAtScaled >= 0) return Time.time >= co.resumeAtScaled - 1e-5f;
            if (co.resumeAtRealtime >= 0) return Time.realtimeSinceStartup >= co.resumeAtRealtime - 1e-5f;
            if (co.waitFor != null) return co.waitFor.done;
            return true;
        }

        // ---- the frame ----
        public static void Step()
        {
            FrameCount++;
            Time.Advance(FrameStep);
            Triggers();
            var live = AllSceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var mb in live)
                if (!mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
                {
                    // As the engine does, an object that starts is told the application is not paused.
                    mb.started = true; Message(mb, "OnApplicationPause", false); Message(mb, "Start");
                }
            foreach (var mb in live)
                if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Message(mb, "Update");
            foreach (var mb in AllSceneObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                foreach (var co in mb.coroutines.ToList())
                    if (!co.done && Ready(co) && !mb.destroyed) Advance(co);
            for (int i = 0; i < invokes.Count; i++)
            {
                var inv = invokes[i];
                if (Time.time + 1e-5f < inv.due) continue;
                if (inv.rate >= 0) invokes[i] = (inv.mb, inv.method, inv.due + Math.Max(inv.rate, FrameStep), inv.rate);
                else { invokes.RemoveAt(i); i--; }
                if (!inv.mb.destroyed) CallMessage(inv.mb, inv.method, null, false);
            }
            foreach (var an in AllSceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Animator>()).ToList())
                if (an.deactivateAfter > 0 && (an.played += Time.deltaTime) >= an.deactivateAfter) an.gameObject.SetActive(false);
            FrameEnd?.Invoke();
            var due = destroys.Where(d => d.due < 0 || Time.time >= d.due).ToList();
            destroys.RemoveAll(d => due.Contains(d));
            foreach (var d in due) DestroyNow(d.obj);
            invokes.RemoveAll(i => i.mb.destroyed);
            Input.Clear();
            if (pendingScene >= 0) { int s = pendingScene; pendingScene = -1; SceneManagement.SceneManager.LoadScene(s); }
        }

        // Runs frames for that much unscaled time (or until the program quits).
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameStep);
            for (int i = 0; i < frames && !QuitRequested; i++) Step();
        }

        public static void Pause(bool paused)
        {
            foreach (var mb in AllSceneObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                if (!mb.destroyed) Message(mb, "OnApplicationPause", paused);
        }

        // One touch at the object's position for the next frame, then that frame.
        public static void Touch(GameObject go)
        {
            Input.touchList.Add(new Touch { position = go.transform.position, phase = TouchPhase.Began });
            Input.mousePosition = go.transform.position;
            Step();
        }
        public static void Key(string name)
        {
            Input.keys.Add(name);
            Step();
        }

        // ---- 2D triggers ----
        static void Triggers()
        {
            var colliders = AllSceneObjects().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    // An earlier message this frame may have switched either side off: it is told nothing more.
                    bool Live() => !a.destroyed && !b.destroyed && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy;
                    // Only OnTriggerEnter2D is sent, once when a pair starts to overlap, and every
                    // overlapping pair counts as a trigger. Unity also sends OnTriggerStay2D and
                    // OnTriggerExit2D, and sends OnCollisionEnter2D instead for colliders that are
                    // not triggers; this stub raises none of those.
                    foreach (var mb in Behaviours(a.gameObject)) if (Live()) Message(mb, "OnTriggerEnter2D", b);
                    foreach (var mb in Behaviours(b.gameObject)) if (Live()) Message(mb, "OnTriggerEnter2D", a);
                }
            touching = now;
        }

        internal static IEnumerable<Collider2D> AllColliders() =>
            AllSceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled);

        // The screen: every active Text under the root (or all), with its path.
        public static IEnumerable<(string path, string text)> Texts(GameObject root = null)
        {
            var tops = root != null ? new[] { root } : AllSceneObjects().Where(g => g.transform.parent == null).ToArray();
            foreach (var top in tops)
                foreach (var g in Subtree(top))
                    if (g.activeInHierarchy)
                        foreach (var t in g.components.OfType<UI.Text>())
                            if (t.enabled) yield return (PathOf(g), t.text);
        }
        public static string PathOf(GameObject go) => go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
    }

    public static class Time
    {
        static float scale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeScale
        {
            get { return scale; }
            set { scale = Math.Max(0f, value); }
        }
        internal static void Reset() { scale = 1; time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = 0; }
        internal static void Advance(float step)
        {
            // Every clock here moves only by the fixed step of each Step call, never by the wall
            // clock. In Unity, realtimeSinceStartup and unscaledDeltaTime follow real elapsed
            // time.
            unscaledDeltaTime = step; realtimeSinceStartup += step;
            deltaTime = step * scale; time += deltaTime;
        }
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static readonly List<Touch> touchList = new List<Touch>();
        internal static readonly HashSet<string> keys = new HashSet<string>();
        public static int touchCount => touchList.Count;
        public static Touch[] touches => touchList.ToArray();
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(string name) => keys.Contains(name);
        internal static void Clear() { touchList.Clear(); keys.Clear(); }
    }

    public static class Application
    {
        /// <summary>
        /// Only Korean or English can come back: Korean when LANG starts with "ko", otherwise
        /// English. Unity reports the device's language from its full list.
        /// </summary>
        public static SystemLanguage systemLanguage =>
            (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ko") ? SystemLanguage.Korean : SystemLanguage.English;
        /// <summary>
        /// Nothing closes here: Quit sets QuitRequested, which ends Run's loop, and prints a line,
        /// while Unity shuts the player down.
        /// </summary>
        public static void Quit() { Host.QuitRequested = true; Host.Print("[app] quit"); }
        /// <summary>
        /// The address is printed instead of opened, unlike Unity, which hands it to the system
        /// browser.
        /// </summary>
        public static void OpenURL(string url) { Host.Print("[url] " + url); }
    }
}
