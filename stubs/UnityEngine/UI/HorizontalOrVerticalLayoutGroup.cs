// Stand-in for UnityEngine.UI.HorizontalOrVerticalLayoutGroup (Unity UI, not available
// off-device): a row or column layout; spacing kept as data.
namespace UnityEngine.UI
{
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField] private float m_Spacing;

        public float spacing { get { return m_Spacing; } set { m_Spacing = value; } }
    }
}
