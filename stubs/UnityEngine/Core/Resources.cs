// Stand-in for UnityEngine.Resources (Unity engine, not available off-device): loads assets by path
// from the resources folder given to Engine.Boot (the game's Resources folder). Unity drops the file
// extension from the path; so does this. Loaded assets are cached: the same path gives the same asset.
//
// VIEW FILES (prefabs). Resources.Load<GameObject>("A/B") reads <resources>/A/B.view.json, one JSON
// object per GameObject:
//   {
//     "name": "B",                  optional; the root's default is the file name, a child's "GameObject"
//     "active": true,               optional, default true
//     "tag": "MainCamera",          optional
//     "prefab": "Views/Cell",       optional: this node starts as a copy of that view, the rest is added
//     "components": ["SOLVEDEX.LoadingScreenController", "Image"],
//     "fields": { "LoadingScreenController._cellPrefab": "Views/Cell", "Text.text": "PLAY" },
//     "children": [ { ...same shape... } ]
//   }
// Component type names are full or short names, looked up in the loaded assemblies; every object has
// a RectTransform already. "fields" keys are "<type name>.<field or property>" (any access level); the
// type name picks the first component on this object whose type or base type has that (full or short)
// name. A value is JSON for plain data: numbers, strings, booleans, enums by name, arrays, objects member
// by member (a Vector2 {"x":1,"y":2}, a Color {"r":1,"g":1,"b":1,"a":1}, a UnityEvent
// {"m_PersistentCalls":[{"target":"/#MainScreenController","methodName":"OnPlay"}]}). A reference to an
// Object is a string: "/Path/To/Child" is an object of this view by its path from the view's root ("/" is
// the root), "<path>#TypeName" a component on it; any other string is a Resources path loaded with the
// member's type (for a component type, the root component of that view). Arrays of references are
// arrays of such strings.
// Filled in, as the stand-in can't be told everything: after the tree is built, each serialized field of a
// game script (Unity's rule: public or [SerializeField]) that is still null and whose type is GameObject or a
// concrete Component gets a child object named after the field, without a leading "_" or "m_"
// ("_playButton" -> "playButton"), carrying that component; an object already below with that name (any
// case, with or without the prefix; the nearest one) is used. A field whose type is a game script already on this object
// or an ancestor refers to that one instead. Null serialized arrays, lists, strings and [Serializable]
// objects get their empty values, as in Unity. A loaded view is a template outside the scene: its scripts
// get no messages; Instantiate puts a copy in the scene.
//
// ASSET FILES. A ScriptableObject loaded from "A/B" is <resources>/A/B.asset.json: a JSON object of its
// serialized fields by name (values as above, no "/" paths). Without the file it has its defaults.
// TEXT ASSETS. Any other file: "A/B" finds A/B.<any extension> (.txt, .json, .bytes ...).
// ART (Sprite, Texture2D, AudioClip, Material, Font, ...): a blank placeholder named after the path's last
// part, for any path. LoadAll returns the assets of the files under a folder (recursively, any extension).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class Resources
    {
        private const string ViewExt = ".view.json", AssetExt = ".asset.json";
        private static Dictionary<string, List<string>> _files;
        private static readonly Dictionary<string, Object> Cache = new Dictionary<string, Object>();
        private static readonly Dictionary<GameObject, int> GeneratedDepth = new Dictionary<GameObject, int>();

        internal static void Clear() { _files = null; Cache.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            var t = systemTypeInstance ?? typeof(Object);
            path = path.Replace('\\', '/').Trim('/');
            if (t == typeof(Object)) return (Object)LoadView(path) ?? LoadText(path) ?? Missing(path, t);
            if (t == typeof(GameObject)) return LoadView(path) ?? Missing(path, t);
            if (typeof(Component).IsAssignableFrom(t)) return LoadView(path)?.GetComponent(t) ?? Missing(path, t);
            if (t == typeof(TextAsset)) return LoadText(path) ?? Missing(path, t);
            if (typeof(ScriptableObject).IsAssignableFrom(t)) return LoadAsset(path, t);
            if (t.IsAbstract) t = t == typeof(Texture) ? typeof(Texture2D) : null;
            return t == null ? null : Cached("art:" + t.FullName + ":" + path.ToLowerInvariant(), () =>
            {
                var art = (Object)Serialized.Create(t);
                art.name = path.Substring(path.LastIndexOf('/') + 1);
                return art;
            });
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return new ResourceRequest(Load(path, typeof(T))); }

        public static ResourceRequest LoadAsync(string path) { return new ResourceRequest(Load(path)); }

        public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            var prefix = path.Replace('\\', '/').Trim('/').ToLowerInvariant();
            prefix = prefix.Length == 0 ? "" : prefix + "/";
            return Files.Keys.Where(k => k.StartsWith(prefix)).OrderBy(k => k, StringComparer.Ordinal)
                .Select(k => Load(Files[k][0].Substring(Engine.ResourcesFolder.Length + 1, k.Length).Replace('\\', '/'), systemTypeInstance))
                .Where(o => o != null).Distinct().ToArray();
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

        private static Object Missing(string path, Type t)
        {
            Debug.LogWarning("Resources.Load: no " + t.Name + " at '" + path + "'");
            return null;
        }

        // ---- files ----

        private static Dictionary<string, List<string>> Files
        {
            get
            {
                if (_files != null) return _files;
                _files = new Dictionary<string, List<string>>();
                if (!Directory.Exists(Engine.ResourcesFolder)) return _files;
                foreach (var f in Directory.EnumerateFiles(Engine.ResourcesFolder, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                {
                    if (f.EndsWith(".meta")) continue;
                    var rel = f.Substring(Engine.ResourcesFolder.Length + 1).Replace('\\', '/');
                    var ext = rel.EndsWith(ViewExt) ? ViewExt : rel.EndsWith(AssetExt) ? AssetExt : Path.GetExtension(rel);
                    var key = rel.Substring(0, rel.Length - ext.Length).ToLowerInvariant();
                    if (!_files.TryGetValue(key, out var list)) _files[key] = list = new List<string>();
                    list.Add(f);
                }
                return _files;
            }
        }

        private static string FindFile(string path, Func<string, bool> kind)
        {
            return Files.TryGetValue(path.ToLowerInvariant(), out var list) ? list.FirstOrDefault(kind) : null;
        }

        private static Object Cached(string key, Func<Object> make)
        {
            if (!Cache.TryGetValue(key, out var o)) Cache[key] = o = make();
            return o;
        }

        private static TextAsset LoadText(string path)
        {
            var file = FindFile(path, f => !f.EndsWith(ViewExt) && !f.EndsWith(AssetExt));
            return file == null ? null : (TextAsset)Cached("text:" + file, () => new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(file) });
        }

        private static Object LoadAsset(string path, Type t)
        {
            var file = FindFile(path, f => f.EndsWith(AssetExt));
            return Cached("asset:" + t.FullName + ":" + path.ToLowerInvariant(), () =>
            {
                var so = ScriptableObject.Create(t, s =>
                {
                    if (file == null) return;
                    using var doc = JsonDocument.Parse(File.ReadAllText(file));
                    foreach (var p in doc.RootElement.EnumerateObject())
                        Serialized.SetMember(s, p.Name, p.Value, (str, type) => ResolvePath(str, type, null));
                });
                so.name = path.Substring(path.LastIndexOf('/') + 1);
                return so;
            });
        }

        // ---- views ----

        private static GameObject LoadView(string path)
        {
            var key = "view:" + path.ToLowerInvariant();
            if (Cache.TryGetValue(key, out var cached)) return (GameObject)cached;
            var file = FindFile(path, f => f.EndsWith(ViewExt));
            if (file == null) return null;
            using var doc = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
            var pending = new List<(GameObject, JsonElement)>();
            var root = Build(doc.RootElement, null, Path.GetFileName(file).Substring(0, Path.GetFileName(file).Length - ViewExt.Length), pending);
            Cache[key] = root;
            try
            {
                foreach (var (go, fields) in pending)
                    foreach (var p in fields.EnumerateObject())
                    {
                        int dot = p.Name.LastIndexOf('.');
                        var target = ComponentNamed(go, p.Name.Substring(0, dot))
                            ?? throw new InvalidDataException(file + ": no component " + p.Name.Substring(0, dot) + " on " + go.name);
                        Serialized.SetMember(target, p.Name.Substring(dot + 1), p.Value, (str, type) => ResolvePath(str, type, root));
                    }
                Fill(root);
            }
            catch (Exception e) { throw new InvalidDataException("View file " + file + ": " + e.Message, e); }
            return root;
        }

        private static GameObject Build(JsonElement node, Transform parent, string defaultName, List<(GameObject, JsonElement)> pending)
        {
            GameObject go;
            if (node.TryGetProperty("prefab", out var prefab))
            {
                var template = LoadView(prefab.GetString()) ?? throw new InvalidDataException("no view " + prefab.GetString());
                go = Engine.CopyTree(template, false);
            }
            else go = new GameObject(defaultName, false);
            if (node.TryGetProperty("name", out var name)) go.name = name.GetString();
            if (node.TryGetProperty("active", out var active)) go.activeSelfFlag = active.GetBoolean();
            if (node.TryGetProperty("tag", out var tag)) go.tag = tag.GetString();
            if (parent != null) { go.transform.parentT = parent; parent.children.Add(go.transform); }
            if (node.TryGetProperty("components", out var comps))
                foreach (var c in comps.EnumerateArray())
                    go.AddComponent(Serialized.FindType(c.GetString()) ?? throw new InvalidDataException("unknown component type " + c.GetString()));
            if (node.TryGetProperty("children", out var children))
                foreach (var child in children.EnumerateArray()) Build(child, go.transform, "GameObject", pending);
            if (node.TryGetProperty("fields", out var fields)) pending.Add((go, fields));
            return go;
        }

        private static Component ComponentNamed(GameObject go, string typeName)
        {
            foreach (var c in go.components)
                for (var t = c.GetType(); t != null; t = t.BaseType)
                    if (t.Name == typeName || t.FullName == typeName) return c;
            return null;
        }

        private static object ResolvePath(string s, Type type, GameObject root)
        {
            if (s == null) return null;
            if (!s.StartsWith("/")) return typeof(Component).IsAssignableFrom(type) ? LoadView(s)?.GetComponent(type) : Load(s, type);
            if (root == null) throw new InvalidDataException("'" + s + "': a path into a view is only allowed in view files");
            var parts = s.Split('#');
            var path = parts[0].Trim('/');
            var t = path.Length == 0 ? root.transform : root.transform.Find(path) ?? throw new InvalidDataException("no object " + parts[0]);
            if (parts.Length > 1) return ComponentNamed(t.go, parts[1]) ?? throw new InvalidDataException("no component " + s);
            if (type == typeof(GameObject) || type == typeof(Object)) return t.go;
            return t.go.GetComponent(type) ?? t.go.AddComponent(type);
        }

        // ---- the fill rule ----

        private static string Plain(string name)
        {
            name = name.TrimStart('_');
            if (name.StartsWith("m_")) name = name.Substring(2);
            return name.ToLowerInvariant();
        }

        private static void Fill(GameObject root)
        {
            GeneratedDepth.Clear();
            var queue = new Queue<GameObject>();
            queue.Enqueue(root);
            while (queue.Count > 0)
            {
                var go = queue.Dequeue();
                foreach (var c in go.components.ToArray())
                    if (!IsStandIn(c.GetType())) FillObject(c, go);
                foreach (var child in go.transform.children) queue.Enqueue(child.go);
            }
        }

        private static bool IsStandIn(Type t) { return t.Assembly == typeof(Object).Assembly; }

        private static void FillObject(object target, GameObject host, int depth = 0)
        {
            foreach (var f in Serialized.Fields(target.GetType()))
            {
                var t = f.FieldType;
                var value = f.GetValue(target);
                if (value == null && (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)))
                {
                    if (t.IsAbstract && !typeof(Transform).IsAssignableFrom(t)) continue;
                    value = MakeReference(host, f.Name, t);
                    if (value != null) f.SetValue(target, value);
                }
                else if (value != null && !(value is Object) && !t.IsValueType && t != typeof(string) && !t.IsArray
                         && !t.IsGenericType && depth < 7 && !IsStandIn(value.GetType()))
                    FillObject(value, host, depth + 1);
            }
            if (!IsStandIn(target.GetType())) Serialized.InitDefaults(target, true);
        }

        private static object MakeReference(GameObject host, string field, Type t)
        {
            if (typeof(MonoBehaviour).IsAssignableFrom(t) && !IsStandIn(t))
                for (var a = host.transform; a != null; a = a.parentT)
                {
                    var own = a.go.GetComponent(t);
                    if (own != null) return own;
                }
            GeneratedDepth.TryGetValue(host, out var depth);
            var child = host.transform.Descendants(true).Skip(1).FirstOrDefault(c => Plain(c.go.name) == Plain(field))?.go;
            if (child == null)
            {
                if (depth >= 8) return null;
                var name = field.TrimStart('_');
                child = new GameObject(name.StartsWith("m_") ? name.Substring(2) : name, false);
                child.transform.parentT = host.transform;
                host.transform.children.Add(child.transform);
                GeneratedDepth[child] = depth + 1;
            }
            if (t == typeof(GameObject)) return child;
            return child.GetComponent(t) ?? child.AddComponent(t);
        }
    }
}
