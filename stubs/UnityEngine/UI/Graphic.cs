// Stand-in for UnityEngine.UI.Graphic (Unity UI, not available off-device): the base of drawable
// UI elements. Keeps color and raycastTarget as data; nothing is drawn (the screen is the text
// dump of UnityEngine.StandIn.ScreenDump), so the mesh callbacks are never called.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour, ICanvasElement
    {
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private bool m_RaycastTarget = true;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }

        public virtual bool Raycast(Vector2 sp, Camera eventCamera) { return isActiveAndEnabled; }
        protected virtual void OnPopulateMesh(VertexHelper vh) { vh.Clear(); }
        public virtual void SetNativeSize() { }
    }
}
