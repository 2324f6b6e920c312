// Stand-in for UnityEngine.Touch (Unity engine, not available off-device): one finger on a touch
// screen. The stand-in has no touch screen (Input.touchCount is 0), so none is ever handed out.
namespace UnityEngine
{
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
    }
}
