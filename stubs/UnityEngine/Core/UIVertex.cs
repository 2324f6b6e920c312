// Stand-in for UnityEngine.UIVertex (Unity engine, not available off-device): a UI mesh vertex.
namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }
}
