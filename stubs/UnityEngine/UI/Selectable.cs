// Stand-in for UnityEngine.UI.Selectable (Unity UI, not available off-device): the base of UI
// controls. interactable is kept as data; IsInteractable() also asks the CanvasGroups above, as in
// Unity: an enabled group with interactable off makes every control under it unpressable, up to a
// group that ignores its parents.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private Graphic m_TargetGraphic;

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
        public Graphic targetGraphic { get { return m_TargetGraphic != null ? m_TargetGraphic : GetComponent<Graphic>(); } set { m_TargetGraphic = value; } }
        public Image image { get { return targetGraphic as Image; } set { m_TargetGraphic = value; } }

        public virtual bool IsInteractable() { return m_Interactable && GroupsAllowInteraction(transform); }

        public virtual void Select() { }

        internal static bool GroupsAllowInteraction(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                bool stop = false;
                foreach (var g in t.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled) continue;
                    if (!g.interactable) return false;
                    stop |= g.ignoreParentGroups;
                }
                if (stop) break;
            }
            return true;
        }
    }
}
