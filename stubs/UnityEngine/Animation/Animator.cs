// Stand-in for UnityEngine.Animator (Unity engine, not available off-device): keeps its parameters
// (bool, int, float, trigger) and a current state; nothing is animated. Rule for the state's
// normalizedTime: during the frame Play() set the state it is the normalizedTime passed (0 if none);
// from the next frame on, or after Update(dt) with dt > 0, the state counts as played (1).
// Triggers stay set until ResetTrigger (there is no state machine to consume them). The screen dump
// shows the current state's name.
// Clip events: a view names them ("Animator.events": [{"parameter": "show", "value": true, "methods":
// ["ShowButton"]}]); when a bool parameter changes to the value, or a trigger is set, or, for an entry
// without a parameter, when the Animator is enabled (its default clip), the clip's events call the
// methods, in their order, on the scripts of the Animator's object, as Unity does, on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        private readonly Dictionary<int, object> _params = new Dictionary<int, object>();
        private int _state;
        private int _stateFrame = -1;
        private float _stateTime;
        private bool _stateDone;

        [Serializable]
        public class ClipEvents
        {
            public string parameter;
            public bool value = true;
            public string[] methods;
        }

        private ClipEvents[] events;

        private static readonly Dictionary<int, string> Names = new Dictionary<int, string>();

        public static int StringToHash(string name)
        {
            unchecked
            {
                uint h = 2166136261;
                foreach (char c in name ?? string.Empty) h = (h ^ c) * 16777619;
                lock (Names) Names[(int)h] = name;
                return (int)h;
            }
        }

        /// <summary>The current state's name, for the screen dump (null before any Play).</summary>
        public string StateName { get { lock (Names) return Names.TryGetValue(_state, out var n) && _stateFrame >= 0 ? n : null; } }

        public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
        public void SetBool(int id, bool value)
        {
            bool was = GetBool(id);
            _params[id] = value;
            if (was != value) PlayEvents(e => e.parameter != null && StringToHash(e.parameter) == id && e.value == value);
        }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { return _params.TryGetValue(id, out var v) && v is bool b && b; }

        public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }
        public void SetTrigger(int id)
        {
            _params[id] = true;
            PlayEvents(e => e.parameter != null && StringToHash(e.parameter) == id);
        }
        public void ResetTrigger(string name) { SetBool(name, false); }
        public void ResetTrigger(int id) { SetBool(id, false); }

        public void SetInteger(string name, int value) { _params[StringToHash(name)] = value; }
        public void SetInteger(int id, int value) { _params[id] = value; }
        public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
        public int GetInteger(int id) { return _params.TryGetValue(id, out var v) && v is int i ? i : 0; }

        public void SetFloat(string name, float value) { _params[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { _params[id] = value; }
        public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
        public float GetFloat(int id) { return _params.TryGetValue(id, out var v) && v is float f ? f : 0f; }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            Play(StringToHash(stateName), layer, normalizedTime);
        }

        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            _state = stateNameHash;
            _stateFrame = Time.frameCount;
            _stateTime = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime;
            _stateDone = false;
        }

        // The default clip's events, when the Animator is enabled.
        internal void OnEnabled() { PlayEvents(e => string.IsNullOrEmpty(e.parameter)); }

        private void PlayEvents(Func<ClipEvents, bool> which)
        {
            foreach (var clip in events ?? new ClipEvents[0])
            {
                if (!which(clip)) continue;
                int frame = Time.frameCount;
                Action call = null;
                call = () =>
                {
                    if (Time.frameCount == frame) return;
                    Engine.Updated -= call;
                    if (!isActiveAndEnabled || !Engine.IsLive(go)) return;
                    foreach (var method in clip.methods ?? new string[0])
                        foreach (var script in GetComponents<MonoBehaviour>()) Messages.Send(script, method);
                };
                Engine.Updated += call;
            }
        }

        public void Update(float deltaTime) { if (deltaTime > 0f) _stateDone = true; }

        public void StopPlayback() { }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            bool done = _stateDone || Time.frameCount > _stateFrame;
            return new AnimatorStateInfo(_state, done ? Mathf.Max(1f, _stateTime) : _stateTime);
        }
    }
}
