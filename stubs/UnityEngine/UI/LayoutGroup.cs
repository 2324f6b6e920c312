// Stand-in for UnityEngine.UI.LayoutGroup (Unity UI, not available off-device): the base of
// components that arrange their children; the stand-in does no layout.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutGroup { }
}
