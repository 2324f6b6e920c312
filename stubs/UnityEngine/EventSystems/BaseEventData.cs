// Stand-in for UnityEngine.EventSystems.BaseEventData (Unity engine, not available off-device):
// the base of event payloads; Use() marks the event as handled.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public bool used { get; private set; }
        public void Use() { used = true; }
    }
}
