// Stand-in for UnityEngine.Input (Unity engine, not available off-device): keyboard and mouse state
// fed by the input device stand-in (UnityEngine.StandIn.InputDevice). GetKey is true while a key is
// held. GetKeyDown/GetKeyUp are true during exactly one frame: the engine frame after the press or
// release. In that frame, right after Update (Engine.Updated), each press/release is also sent to
// the OnGUI methods of active behaviours as a KeyDown/KeyUp Event.current, after a Layout event:
// lowest GUI.depth (as set in OnGUI) first, then the last-created first, so a popup can Use()
// Escape before the screen under it sees it. Engine.Boot (the frame count starting again) lets go
// of every key. There is no touch screen; the mouse sits mid-screen.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> _held = new HashSet<KeyCode>();
        private static readonly Dictionary<KeyCode, int> _down = new Dictionary<KeyCode, int>();
        private static readonly Dictionary<KeyCode, int> _up = new Dictionary<KeyCode, int>();
        private static readonly List<Event> _guiEvents = new List<Event>();
        private static readonly Dictionary<Type, MethodInfo> _onGui = new Dictionary<Type, MethodInfo>();
        private static int _seen;

        static Input() { Engine.Updated += AfterUpdate; }

        public static bool GetKey(KeyCode key) { Sync(); return _held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { Sync(); return _down.TryGetValue(key, out var f) && f == Time.frameCount; }
        public static bool GetKeyUp(KeyCode key) { Sync(); return _up.TryGetValue(key, out var f) && f == Time.frameCount; }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static Vector3 mousePosition { get { return new Vector3(Screen.width / 2f, Screen.height / 2f, 0f); } }
        public static int touchCount { get { return 0; } }

        public static Touch GetTouch(int index)
        {
            throw new ArgumentOutOfRangeException(nameof(index), "no touch screen (Input.touchCount is 0)");
        }

        internal static void SetKey(KeyCode key, bool down)
        {
            Sync();
            if (down ? !_held.Add(key) : !_held.Remove(key)) return;
            (down ? _down : _up)[key] = Time.frameCount + 1;
            _guiEvents.Add(new Event { type = down ? EventType.KeyDown : EventType.KeyUp, keyCode = key });
        }

        private static void Sync()
        {
            if (Time.frameCount < _seen) { _held.Clear(); _down.Clear(); _up.Clear(); _guiEvents.Clear(); }
            _seen = Time.frameCount;
        }

        private static void AfterUpdate()
        {
            Sync();
            if (_guiEvents.Count == 0) return;
            var events = _guiEvents.ToArray();
            _guiEvents.Clear();
            var targets = new List<(MonoBehaviour mb, MethodInfo m, int depth, int order)>();
            foreach (var go in InputDevice.ActiveObjects())
                foreach (var mb in go.GetComponents<MonoBehaviour>())
                {
                    var m = OnGuiOf(mb.GetType());
                    if (m != null && mb.isActiveAndEnabled) targets.Add((mb, m, 0, targets.Count));
                }
            // As in Unity, a Layout event comes first; each script's GUI.depth from it orders the rest.
            Event.current = null;
            for (int i = 0; i < targets.Count; i++)
            {
                GUI.depth = 0;
                CallOnGui(targets[i].mb, targets[i].m);
                targets[i] = (targets[i].mb, targets[i].m, GUI.depth, targets[i].order);
            }
            targets.Sort((a, b) => a.depth != b.depth ? a.depth.CompareTo(b.depth) : b.order.CompareTo(a.order));
            foreach (var e in events)
            {
                Event.current = e;
                foreach (var t in targets) CallOnGui(t.mb, t.m);
            }
            Event.current = null;
        }

        private static void CallOnGui(MonoBehaviour mb, MethodInfo m)
        {
            if (mb == null || !mb.isActiveAndEnabled) return;
            try { m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null); }
            catch (Exception x) { Debug.LogException(x); }
        }

        private static MethodInfo OnGuiOf(Type type)
        {
            if (_onGui.TryGetValue(type, out var m)) return m;
            for (var t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod("OnGUI", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return _onGui[type] = m;
        }
    }
}
