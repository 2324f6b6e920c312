// Stand-in for UnityEngine.ScriptableObject (Unity engine, not available off-device): a data asset.
// CreateInstance gives one with Unity's serialized defaults and calls Awake and OnEnable; Resources
// loads one from an asset file (see Resources).
using System;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

        public static ScriptableObject CreateInstance(Type type) { return Create(type, null); }

        // Makes one, lets fill set its serialized fields, then sends Awake and OnEnable.
        internal static ScriptableObject Create(Type type, Action<ScriptableObject> fill)
        {
            var so = (ScriptableObject)Serialized.Create(type);
            so.name = "";
            fill?.Invoke(so);
            Serialized.InitDefaults(so, true);
            Messages.Send(so, "Awake");
            Messages.Send(so, "OnEnable");
            return so;
        }
    }
}
