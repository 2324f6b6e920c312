// Stand-in for UnityEngine.UI.Text (Unity UI, not available off-device): a UI label. Keeps text,
// font and sizes as data; ScreenDump shows the text. A label starts with the built-in "Arial" font,
// as Unity's labels come with a font.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic, ILayoutElement
    {
        [SerializeField] private string m_Text = string.Empty;
        private static readonly Font BuiltinFont = new Font { name = "Arial" };

        [SerializeField] private Font m_Font = BuiltinFont;
        [SerializeField] private int m_FontSize = 14;
        [SerializeField] private int m_ResizeTextMaxSize = 40;

        public virtual string text { get { return m_Text; } set { m_Text = value ?? string.Empty; } }
        public Font font { get { return m_Font; } set { m_Font = value; } }
        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
        public int resizeTextMaxSize { get { return m_ResizeTextMaxSize; } set { m_ResizeTextMaxSize = value; } }
    }
}
