// Part of the Unity engine stand-in (no Unity counterpart): the driver that a program or a test runs
// in place of Unity's player. Boot sets the resources and data folders and clears the scene; each
// Frame() runs one frame in Unity's order: time advances by a fixed 1/60 s, pending Start calls,
// Update, the Updated event (for other stand-ins' per-frame work), Invoke calls, coroutines waiting
// on null/WaitForSeconds/WWW/AsyncOperation/Coroutine, LateUpdate, coroutines waiting for the end of
// the frame, then the objects Destroy()ed this frame go (OnDisable, OnDestroy). It also keeps the
// scene (root objects) and the life cycle of objects and scripts that GameObject, Object and
// MonoBehaviour use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine.StandIn
{
    public static class Engine
    {
        private sealed class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }

        private static readonly List<GameObject> Roots = new List<GameObject>();
        private static readonly List<MonoBehaviour> Live = new List<MonoBehaviour>();
        private static readonly List<MonoBehaviour> PendingStart = new List<MonoBehaviour>();
        private static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        private static readonly List<Invocation> Invokes = new List<Invocation>();
        private static readonly List<(Object obj, float at)> DestroyQueue = new List<(Object, float)>();
        private static bool _inFrame, _resetPending;
        private static string _sceneView;
        private static Func<GameObject> _sceneBuilder;

        internal static int MainThread = Environment.CurrentManagedThreadId;

        public static string ResourcesFolder { get; private set; } = "Resources";
        public static string DataFolder { get; private set; } = "Data";

        // Debug.Log* also print to the console while this is true.
        public static bool ConsoleLog = true;

        public static event Action Quit;
        // Raised once per frame, right after Update.
        public static event Action Updated;

        public static IReadOnlyList<GameObject> RootObjects { get { return Roots.Where(g => !g.destroyed).ToList(); } }

        public static void Boot(string resourcesFolder, string dataFolder)
        {
            ResourcesFolder = Path.GetFullPath(resourcesFolder);
            DataFolder = Path.GetFullPath(dataFolder);
            MainThread = Environment.CurrentManagedThreadId;
            Directory.CreateDirectory(DataFolder);
            foreach (var root in Roots)
                foreach (var t in root.transform.Descendants(true))
                {
                    t.go.destroyed = true;
                    foreach (var c in t.go.components) c.destroyed = true;
                }
            Roots.Clear(); Live.Clear(); PendingStart.Clear(); Coroutines.Clear(); Invokes.Clear(); DestroyQueue.Clear();
            _resetPending = false;
            _sceneView = null;
            _sceneBuilder = null;
            Time.Reset();
            Resources.Clear();
            PlayerPrefs.Load();
        }

        // Instantiates the view file at viewPath (under the resources folder) as the scene; Reset loads it again.
        public static GameObject LoadScene(string viewPath)
        {
            var template = Resources.Load<GameObject>(viewPath);
            if (template == null) throw new FileNotFoundException("No view file for scene " + viewPath, viewPath);
            _sceneView = viewPath;
            var go = Object.Instantiate(template);
            go.name = template.name;
            return go;
        }

        // Lays out the scene by code (the program's start does Unity's part); Reset runs the builder again.
        public static GameObject LoadScene(Func<GameObject> build)
        {
            _sceneBuilder = build;
            _sceneView = null;
            return build();
        }

        // Scene restart (SceneManager.LoadScene): at the end of the current frame (at once outside a frame)
        // every root object not kept by DontDestroyOnLoad is destroyed and the scene loaded again.
        public static void Reset()
        {
            if (_inFrame) _resetPending = true; else DoReset();
        }

        private static void DoReset()
        {
            _resetPending = false;
            foreach (var root in Roots.ToArray()) if (!root.dontDestroy) DestroyNow(root);
            if (_sceneView != null) LoadScene(_sceneView);
            else if (_sceneBuilder != null) LoadScene(_sceneBuilder);
        }

        public static void RunFor(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds * 60f - 1e-3f);
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Frame()
        {
            if (_inFrame) throw new InvalidOperationException("Engine.Frame called inside a frame");
            _inFrame = true;
            try
            {
                Time.Advance();
                RunStarts();
                Broadcast("Update");
                foreach (var handler in Updated?.GetInvocationList() ?? new Delegate[0])
                    try { ((Action)handler)(); } catch (Exception e) { Debug.LogException(e); }
                RunInvokes();
                RunCoroutines(false);
                Broadcast("LateUpdate");
                RunCoroutines(true);
                RunDestroys();
                if (_resetPending) DoReset();
            }
            finally { _inFrame = false; }
        }

        // OnApplicationPause(paused) to every script, as when the app goes to or comes back from the background.
        public static void Pause(bool paused)
        {
            foreach (var mb in Live.ToArray()) if (!mb.destroyed) Messages.Send(mb, "OnApplicationPause", paused);
        }

        // As on the build's platform (Android), the app is sent to the background before it closes.
        internal static void DoQuit()
        {
            Pause(true);
            foreach (var mb in Live.ToArray()) if (!mb.destroyed) Messages.Send(mb, "OnApplicationQuit");
            PlayerPrefs.Save();
            Quit?.Invoke();
        }

        // ---- scene ----

        internal static void AddRoot(GameObject go) { if (!Roots.Contains(go)) Roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { Roots.Remove(go); }
        internal static int RootIndex(GameObject go) { return Roots.IndexOf(go); }

        // Active in the scene: its scripts get messages.
        internal static bool IsLive(GameObject go) { return go != null && go.inScene && go.activeInHierarchy; }

        internal static IEnumerable<Component> SceneComponents(Type type)
        {
            foreach (var root in Roots.ToArray())
                foreach (var t in root.transform.Descendants(false))
                    foreach (var c in t.go.components.ToArray())
                        if (type.IsInstanceOfType(c) && !c.destroyed) yield return c;
        }

        // ---- life cycle ----

        // Awake (first time), then OnEnable if enabled; for scripts on live objects.
        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Live.Add(mb);
                PendingStart.Add(mb);
                Messages.Send(mb, "Awake");
            }
            if (mb.enabledFlag && !mb.destroyed && IsLive(mb.go)) Messages.Send(mb, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool wasLive)
        {
            bool now = IsLive(go);
            if (now == wasLive) return;
            if (now)
            {
                foreach (var t in go.transform.Descendants(false))
                    foreach (var c in t.go.components.ToArray())
                        if (c is MonoBehaviour mb && !mb.destroyed && IsLive(t.go)) Wake(mb);
            }
            else
            {
                var scripts = WasLiveScripts(go.transform, true);
                foreach (var mb in scripts) if (mb.awoken && mb.enabledFlag && !mb.destroyed) Messages.Send(mb, "OnDisable");
                foreach (var c in Coroutines) if (scripts.Contains(c.owner)) c.Stop();
            }
        }

        // Scripts of the subtree that were live before go (or its parent link) changed.
        private static List<MonoBehaviour> WasLiveScripts(Transform t, bool top)
        {
            var list = new List<MonoBehaviour>();
            if (!top && !t.go.activeSelfFlag) return list;
            foreach (var c in t.go.components) if (c is MonoBehaviour mb) list.Add(mb);
            foreach (var child in t.children.ToArray()) list.AddRange(WasLiveScripts(child, false));
            return list;
        }

        internal static void DestroyLater(Object obj, float delay) { DestroyQueue.Add((obj, Time.time + Math.Max(0f, delay))); }

        private static void RunDestroys()
        {
            var due = DestroyQueue.Where(d => d.at <= Time.time).ToList();
            DestroyQueue.RemoveAll(d => d.at <= Time.time);
            foreach (var d in due) DestroyNow(d.obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                var nodes = go.transform.Descendants(true).Select(t => t.go).ToList();
                var live = nodes.Where(IsLive).ToList();
                foreach (var n in live)
                    foreach (var c in n.components.ToArray())
                        if (c is MonoBehaviour mb && mb.awoken && mb.enabledFlag) Messages.Send(mb, "OnDisable");
                foreach (var n in nodes)
                    foreach (var c in n.components.ToArray())
                        if (c is MonoBehaviour mb && mb.awoken) Messages.Send(mb, "OnDestroy");
                var parent = go.transform.parentT;
                if (parent != null) parent.children.Remove(go.transform); else Roots.Remove(go);
                foreach (var n in nodes)
                {
                    n.destroyed = true;
                    foreach (var c in n.components) { c.destroyed = true; if (c is MonoBehaviour mb) Forget(mb); }
                }
            }
            else if (obj is Transform) Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
            else if (obj is Component comp)
            {
                if (comp is MonoBehaviour mb && mb.awoken)
                {
                    if (mb.enabledFlag && IsLive(mb.go)) Messages.Send(mb, "OnDisable");
                    Messages.Send(mb, "OnDestroy");
                }
                comp.go.components.Remove(comp);
                comp.destroyed = true;
                if (comp is MonoBehaviour m) Forget(m);
            }
            else obj.destroyed = true;
        }

        private static void Forget(MonoBehaviour mb)
        {
            Live.Remove(mb);
            PendingStart.Remove(mb);
            foreach (var c in Coroutines) if (c.owner == (object)mb) c.Stop();
            Invokes.RemoveAll(i => i.owner == (object)mb);
        }

        // ---- Instantiate ----

        internal static T Clone<T>(T original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null) return (T)Serialized.CloneAsset(original);
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            bool inScene = parent == null || parent.go.inScene;
            var root = CopyTree(srcGo, inScene, map);
            root.name = srcGo.name + "(Clone)";
            var rt = root.transform;
            if (parent != null) { rt.parentT = parent; parent.children.Add(rt); }
            else if (inScene) Roots.Add(root);
            if (position.HasValue) { rt.position = position.Value; rt.rotation = rotation.Value; }
            else if (parent == null || worldPositionStays) { rt.position = srcGo.transform.position; rt.rotation = srcGo.transform.rotation; }
            if (IsLive(root)) ActivationChanged(root, false);
            return (T)map[original];
        }

        // Copies a tree with its components and their serialized fields; references into the tree go to the copies.
        internal static GameObject CopyTree(GameObject src, bool inScene, Dictionary<Object, Object> map = null)
        {
            map ??= new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var root = CloneTree(src, map, inScene);
            foreach (var pair in map)
                if (pair.Key is Component && !(pair.Key is Transform)) Serialized.CopyFields(pair.Key, pair.Value, map);
            return root;
        }

        private static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, bool inScene)
        {
            var dst = new GameObject(src.name, false) { activeSelfFlag = src.activeSelfFlag, inScene = inScene, tag = src.tag };
            dst.transform.CopyFrom(src.transform);
            map[src] = dst;
            map[src.transform] = dst.transform;
            foreach (var c in src.components.Skip(1))
            {
                if (c.destroyed) continue;
                var n = (Component)Serialized.Create(c.GetType());
                n.go = dst;
                if (n is Behaviour b) b.enabledFlag = ((Behaviour)c).enabledFlag;
                dst.components.Add(n);
                map[c] = n;
            }
            foreach (var child in src.transform.children)
            {
                var cc = CloneTree(child.go, map, inScene);
                cc.transform.parentT = dst.transform;
                dst.transform.children.Add(cc.transform);
            }
            return dst;
        }

        // ---- player loop parts ----

        private static void RunStarts()
        {
            for (bool any = true; any;)
            {
                any = false;
                foreach (var mb in PendingStart.ToArray())
                {
                    if (mb.destroyed) { PendingStart.Remove(mb); continue; }
                    if (!mb.enabledFlag || !IsLive(mb.go)) continue;
                    PendingStart.Remove(mb);
                    mb.started = true;
                    any = true;
                    if (Messages.Send(mb, "Start") is IEnumerator routine) StartCoroutine(mb, routine, "Start");
                }
            }
        }

        private static void Broadcast(string message)
        {
            foreach (var mb in Live.ToArray())
                if (mb.started && mb.enabledFlag && !mb.destroyed && IsLive(mb.go) && Messages.Has(mb, message))
                    Messages.Send(mb, message);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!IsLive(owner.go))
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(owner, routine, methodName);
            Coroutines.Add(c);
            c.Step();
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in Coroutines.ToArray()) if (c.owner == (object)owner && which(c)) c.Stop();
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            // Again while coroutines end this way: others waiting on them resume in the same frame.
            for (bool again = true; again;)
            {
                again = false;
                foreach (var c in Coroutines.ToArray())
                {
                    if (c.done) continue;
                    if (c.owner.destroyed || !IsLive(c.owner.go)) c.Stop();
                    else if (c.Ready(endOfFrame)) { c.Step(); again |= c.done; }
                }
            }
            Coroutines.RemoveAll(c => c.done);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            Invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            Invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return Invokes.Any(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        private static void RunInvokes()
        {
            foreach (var i in Invokes.Where(i => i.at <= Time.time).ToList())
            {
                if (!Invokes.Contains(i)) continue;
                if (i.repeat > 0f) i.at += i.repeat; else Invokes.Remove(i);
                try { Messages.Call(i.owner, i.method, new object[0]); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}
