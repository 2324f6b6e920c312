// Stand-in for UnityEngine.Event (Unity IMGUI, not available off-device): the event an OnGUI method
// is handling. Outside key handling it is a Layout event; Input raises KeyDown/KeyUp events for
// keys the input device stand-in presses or releases (see Input).
namespace UnityEngine
{
    public sealed class Event
    {
        private static Event _current = new Event { type = EventType.Layout };

        public static Event current { get { return _current; } set { _current = value ?? new Event { type = EventType.Layout }; } }

        public EventType type { get; set; }
        public KeyCode keyCode { get; set; }
        public bool isKey { get { return type == EventType.KeyDown || type == EventType.KeyUp; } }

        public void Use() { type = EventType.Used; }
    }
}
