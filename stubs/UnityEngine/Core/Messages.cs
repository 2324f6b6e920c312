// Part of the Unity engine stand-in (no Unity counterpart): finds a script's message methods by name
// (any access level, most derived first) and calls them; an exception in a message is logged, as
// Unity does, and does not stop the frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
    internal static class Messages
    {
        private static readonly Dictionary<(Type, string, int), MethodInfo> Cache = new Dictionary<(Type, string, int), MethodInfo>();
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static MethodInfo Find(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            if (Cache.TryGetValue(key, out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                foreach (var mi in t.GetMethods(Flags))
                    if (mi.Name == name && mi.GetParameters().Length == argCount && !mi.IsGenericMethodDefinition) { m = mi; break; }
            return Cache[key] = m;
        }

        public static bool Has(object target, string name) { return Find(target.GetType(), name, 0) != null; }

        // Calls a message if the script has it; logs what it throws. Returns the method's result.
        public static object Send(object target, string name, params object[] args)
        {
            var m = Find(target.GetType(), name, args.Length);
            if (m == null) return null;
            try { return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception e) { Debug.LogException(e); return null; }
        }

        // Calls a method by name that must exist (StartCoroutine(string), Invoke); what it throws goes to the caller.
        public static object Call(object target, string name, object[] args)
        {
            var m = Find(target.GetType(), name, args.Length);
            if (m == null) throw new MissingMethodException(target.GetType().Name, name);
            return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
