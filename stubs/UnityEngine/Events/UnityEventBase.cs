// Stand-in for UnityEngine.Events.UnityEventBase (Unity engine, not available off-device): the
// listener list behind every UnityEvent. Listeners added from code run in the order added; a copy
// is taken before each Invoke, so a listener may add or remove listeners while it runs.
// Persistent calls are the inspector-wired listeners ("target.Method" saved in a scene or prefab);
// view files give them as {"m_PersistentCalls":[{"target":..., "methodName":..., "argument":...}]}
// and code may add them with AddPersistentListener. The method is found by name on the target; a
// fixed argument, if given, is passed instead of the event's own. They are serialized data, so
// Instantiate copies them (target remapped into the copy), and RemoveAllListeners leaves them, as
// in Unity.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        [Serializable]
        public class PersistentCall
        {
            public Object target;
            public string methodName;
            public object argument;   // fixed argument set in the inspector; null passes the event's own arguments
        }

        [SerializeField] private List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();
        [NonSerialized] private List<Delegate> _calls;

        public void AddPersistentListener(Object target, string methodName, object argument = null)
        {
            m_PersistentCalls.Add(new PersistentCall { target = target, methodName = methodName, argument = argument });
        }

        public void RemoveAllListeners() { _calls?.Clear(); }

        protected void AddCall(Delegate call)
        {
            if (call == null) return;
            (_calls ??= new List<Delegate>()).Add(call);
        }

        protected void RemoveCall(Delegate call) { _calls?.Remove(call); }

        // Runs the persistent calls, then returns a snapshot of the code-added listeners to run.
        protected Delegate[] BeginInvoke(params object[] args)
        {
            foreach (var p in m_PersistentCalls.ToArray())
                InvokePersistent(p, args);
            return _calls == null ? Array.Empty<Delegate>() : _calls.ToArray();
        }

        private static void InvokePersistent(PersistentCall p, object[] args)
        {
            if (p.target == null || string.IsNullOrEmpty(p.methodName)) return;
            object[] callArgs = p.argument != null ? new[] { p.argument } : args;
            MethodInfo best = null;
            for (var t = p.target.GetType(); t != null && best == null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != p.methodName) continue;
                    int n = m.GetParameters().Length;
                    if (n == callArgs.Length) { best = m; break; }
                    if (n == 0 && best == null) best = m;
                }
            if (best == null) { Debug.LogWarning("UnityEvent: no method " + p.methodName + " on " + p.target.GetType().Name); return; }
            var ps = best.GetParameters();
            var values = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
                values[i] = callArgs[i] == null || ps[i].ParameterType.IsInstanceOfType(callArgs[i])
                    ? callArgs[i]
                    : Convert.ChangeType(callArgs[i], ps[i].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
            best.Invoke(p.target, BindingFlags.DoNotWrapExceptions, null, values, null);
        }
    }
}
