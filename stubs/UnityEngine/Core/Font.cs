// Stand-in for UnityEngine.Font (Unity engine, not available off-device): a font placeholder. Nothing is
// drawn; a glyph's advance is taken as half the font size (a plain monospace measure), and no OS fonts
// are listed.
namespace UnityEngine
{
    public class Font : Object
    {
        private string[] _fontNames;

        public string[] fontNames { get { return _fontNames ?? new[] { name }; } set { _fontNames = value; } }

        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size)
        {
            info = new CharacterInfo { advance = (size + 1) / 2 };
            return true;
        }

        public static Font CreateDynamicFontFromOSFont(string fontname, int size) { return new Font { name = fontname ?? "" }; }

        public static string[] GetOSInstalledFontNames() { return new string[0]; }
    }
}
