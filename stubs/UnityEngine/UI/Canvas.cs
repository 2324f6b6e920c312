// Stand-in for UnityEngine.Canvas (Unity UI module, not available off-device): the root of a UI
// tree. Keeps scale and sorting order as data; pixelRect is the stand-in screen's size. A disabled
// Canvas hides its tree from ScreenDump.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        [SerializeField] private float m_ScaleFactor = 1f;
        [SerializeField] private int m_SortingOrder;

        public float scaleFactor { get { return m_ScaleFactor; } set { m_ScaleFactor = value; } }
        public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
        public Rect pixelRect { get { return new Rect(0f, 0f, Screen.width, Screen.height); } }

        public static void ForceUpdateCanvases() { }
    }
}
