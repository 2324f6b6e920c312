// Part of the Unity engine stand-in (no Unity counterpart): Unity's serialization rules, used by
// Instantiate (copy a component's serialized fields, references into the copied tree remapped),
// by Resources (fill fields from view and asset files, give null serialized arrays, lists and
// [Serializable] objects their empty value as Unity does) and by the type lookup of view files.
// Serialized fields: public or [SerializeField], not static/readonly/[NonSerialized], of a
// serializable type (Object references, primitives, enums, strings, structs, arrays/List<T> of them,
// [Serializable] classes). The stand-in's own classes (this assembly) keep all their instance state
// in fields, so all of their fields of such types count.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine.StandIn
{
    internal static class Serialized
    {
        private static readonly Assembly StandIn = typeof(Object).Assembly;
        private static readonly Dictionary<Type, FieldInfo[]> FieldCache = new Dictionary<Type, FieldInfo[]>();
        private static readonly Dictionary<string, Type> TypeCache = new Dictionary<string, Type>();
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private static bool IsEngineBase(Type t)
        {
            return t == typeof(object) || t == typeof(ValueType) || t == typeof(Object) || t == typeof(Component)
                || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject);
        }

        private static bool IsSystem(Type t)
        {
            var n = t.Assembly.GetName().Name;
            return n == "System.Private.CoreLib" || n.StartsWith("System.") || n == "netstandard" || n == "mscorlib";
        }

        private static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

        public static bool IsSerializable(Type t)
        {
            if (typeof(Object).IsAssignableFrom(t) || t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(object)) return true;
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsPointer || t.IsInterface) return false;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
            if (IsList(t)) return IsSerializable(t.GetGenericArguments()[0]);
            if (IsSystem(t)) return false;
            return t.IsValueType || (!t.IsAbstract && (t.IsDefined(typeof(SerializableAttribute), false) || t.Assembly == StandIn));
        }

        public static FieldInfo[] Fields(Type type)
        {
            if (FieldCache.TryGetValue(type, out var cached)) return cached;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && !IsEngineBase(t); t = t.BaseType)
            {
                bool standIn = t.Assembly == StandIn;
                foreach (var f in t.GetFields(All | BindingFlags.DeclaredOnly))
                {
                    if (f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false) || !IsSerializable(f.FieldType)) continue;
                    if (!standIn && (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)))) continue;
                    list.Add(f);
                }
            }
            return FieldCache[type] = list.ToArray();
        }

        public static object Create(Type t)
        {
            if (t.IsValueType || t.GetConstructor(All, null, Type.EmptyTypes, null) != null) return Activator.CreateInstance(t, true);
            return RuntimeHelpers.GetUninitializedObject(t);
        }

        // ---- copy (Instantiate) ----

        public static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
        {
            foreach (var f in Fields(src.GetType())) f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
        }

        private static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || (t.IsValueType && !t.IsDefined(typeof(SerializableAttribute), false))) return v;
            if (depth > 10) return null;
            if (v is Array a)
            {
                var r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return r;
            }
            if (IsList(t))
            {
                var r = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) r.Add(CopyValue(e, map, depth + 1));
                return r;
            }
            if (!IsSerializable(t)) return v;
            var copy = Create(t);
            CopyFields(v, copy, map, depth + 1);
            return copy;
        }

        public static Object CloneAsset(Object original)
        {
            var copy = (Object)Create(original.GetType());
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance) { [original] = copy };
            if (original is ScriptableObject) CopyFields(original, copy, map);
            else
                for (var t = original.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(All | BindingFlags.DeclaredOnly)) f.SetValue(copy, f.GetValue(original));
            copy.name = original.name + "(Clone)";
            if (copy is ScriptableObject) Messages.Send(copy, "OnEnable");
            return copy;
        }

        // ---- defaults: Unity never leaves a serialized array, list or [Serializable] object null ----

        public static void InitDefaults(object target, bool emptyStrings = false, int depth = 0)
        {
            if (depth > 7) return;
            foreach (var f in Fields(target.GetType()))
            {
                var t = f.FieldType;
                if (f.GetValue(target) != null || typeof(Object).IsAssignableFrom(t) || t == typeof(object) || t.IsValueType) continue;
                if (t == typeof(string)) { if (emptyStrings) f.SetValue(target, ""); continue; }
                var v = t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : Create(t);
                if (!t.IsArray && !IsList(t)) InitDefaults(v, emptyStrings, depth + 1);
                f.SetValue(target, v);
            }
        }

        // ---- types by name (view files) ----

        public static Type FindType(string name)
        {
            if (TypeCache.TryGetValue(name, out var found)) return found;
            for (int pass = 0; pass < 2 && found == null; pass++)
            {
                if (pass == 1) LoadReferencedAssemblies();
                var all = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(SafeTypes).ToList();
                found = all.FirstOrDefault(t => t.FullName == name || t.FullName?.Replace('+', '.') == name)
                    ?? all.FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t))
                    ?? all.FirstOrDefault(t => t.Name == name);
            }
            return TypeCache[name] = found;
        }

        private static IEnumerable<Type> SafeTypes(Assembly a)
        {
            try { return a.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }

        private static void LoadReferencedAssemblies()
        {
            var loaded = new HashSet<string>(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName().Name));
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies().ToArray())
                foreach (var r in a.GetReferencedAssemblies())
                    if (loaded.Add(r.Name))
                        try { Assembly.Load(r); } catch (Exception) { }
        }

        // ---- values from JSON (view and asset files) ----

        // Sets a field or property (any access level; a property without setter is filled in place).
        // resolve turns a string into an Object reference of the given type.
        public static void SetMember(object target, string member, JsonElement json, Func<string, Type, object> resolve)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(member, All | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(target, FromJson(json, f.FieldType, f.GetValue(target), resolve)); return; }
                var p = t.GetProperty(member, All | BindingFlags.DeclaredOnly);
                if (p != null && p.GetIndexParameters().Length == 0)
                {
                    var v = FromJson(json, p.PropertyType, p.CanRead ? p.GetValue(target) : null, resolve);
                    if (p.CanWrite) p.SetValue(target, v);
                    return;
                }
            }
            throw new MissingMemberException(target.GetType().FullName, member);
        }

        public static object FromJson(JsonElement e, Type t, object existing, Func<string, Type, object> resolve)
        {
            var nullable = Nullable.GetUnderlyingType(t);
            if (nullable != null) t = nullable;
            if (e.ValueKind == JsonValueKind.Null) return t.IsValueType && nullable == null ? Activator.CreateInstance(t) : null;
            if (typeof(Object).IsAssignableFrom(t)) return resolve(e.GetString(), t);
            if (t == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
            if (t == typeof(bool)) return e.GetBoolean();
            if (t.IsEnum) return e.ValueKind == JsonValueKind.String ? Enum.Parse(t, e.GetString(), true) : Enum.ToObject(t, e.GetInt64());
            if (t == typeof(object))
                return e.ValueKind switch
                {
                    JsonValueKind.String => e.GetString(),
                    JsonValueKind.True => true,
                    JsonValueKind.False => false,
                    JsonValueKind.Number => e.TryGetInt32(out var i) ? i : (object)e.GetDouble(),
                    _ => e.GetRawText()
                };
            if (t.IsPrimitive || t == typeof(decimal))
                return Convert.ChangeType(double.Parse(e.GetRawText(), CultureInfo.InvariantCulture), t, CultureInfo.InvariantCulture);
            if (t.IsArray)
            {
                var items = e.EnumerateArray().ToList();
                var r = Array.CreateInstance(t.GetElementType(), items.Count);
                for (int i = 0; i < items.Count; i++) r.SetValue(FromJson(items[i], t.GetElementType(), null, resolve), i);
                return r;
            }
            if (IsList(t))
            {
                var r = (IList)Activator.CreateInstance(t);
                foreach (var item in e.EnumerateArray()) r.Add(FromJson(item, t.GetGenericArguments()[0], null, resolve));
                return r;
            }
            var obj = existing ?? Create(t);
            foreach (var prop in e.EnumerateObject()) SetMember(obj, prop.Name, prop.Value, resolve);
            return obj;
        }
    }
}
