// Stand-in for UnityEngine.UI.Image (Unity UI, not available off-device): a sprite on the UI.
// Keeps sprite, fillAmount (clamped to 0..1) and preserveAspect as data; ScreenDump shows the
// sprite's name.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic, ILayoutElement
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private float m_FillAmount = 1f;
        [SerializeField] private bool m_PreserveAspect;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
        public bool preserveAspect { get { return m_PreserveAspect; } set { m_PreserveAspect = value; } }
    }
}
