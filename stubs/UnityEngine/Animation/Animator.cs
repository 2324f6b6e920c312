// Stand-in for UnityEngine.Animator (Unity engine, not available off-device): keeps its parameters
// (bool, int, float, trigger) and a current state; nothing is animated. Rule for the state's
// normalizedTime: during the frame Play() set the state it is the normalizedTime passed (0 if none);
// from the next frame on, or after Update(dt) with dt > 0, the state counts as played (1).
// Triggers stay set until ResetTrigger (there is no state machine to consume them). The screen dump
// shows the current state's name.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        private readonly Dictionary<int, object> _params = new Dictionary<int, object>();
        private int _state;
        private int _stateFrame = -1;
        private float _stateTime;
        private bool _stateDone;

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

        public void SetBool(string name, bool value) { _params[StringToHash(name)] = value; }
        public void SetBool(int id, bool value) { _params[id] = value; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { return _params.TryGetValue(id, out var v) && v is bool b && b; }

        public void SetTrigger(string name) { SetBool(name, true); }
        public void SetTrigger(int id) { SetBool(id, true); }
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

        public void Update(float deltaTime) { if (deltaTime > 0f) _stateDone = true; }

        public void StopPlayback() { }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            bool done = _stateDone || Time.frameCount > _stateFrame;
            return new AnimatorStateInfo(_state, done ? Mathf.Max(1f, _stateTime) : _stateTime);
        }
    }
}
