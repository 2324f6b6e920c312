// Stand-in for UnityEngine.EventType (Unity IMGUI, not available off-device): the kind of an OnGUI
// event, with Unity's values.
namespace UnityEngine
{
    public enum EventType { MouseDown = 0, MouseUp = 1, KeyDown = 4, KeyUp = 5, Repaint = 7, Layout = 8, Used = 12 }
}
