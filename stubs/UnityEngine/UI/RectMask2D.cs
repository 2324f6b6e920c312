// Stand-in for UnityEngine.UI.RectMask2D (Unity UI, not available off-device): clips children to
// its rect when drawn; nothing is drawn off-device.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class RectMask2D : UIBehaviour
    {
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }
}
