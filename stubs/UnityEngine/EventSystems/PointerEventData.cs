// Stand-in for UnityEngine.EventSystems.PointerEventData (Unity engine, not available off-device):
// the pointer payload handed to pointer handlers. The input device stand-in clicks with the mouse
// pointer (pointerId -1) at the screen centre.
namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
    }
}
