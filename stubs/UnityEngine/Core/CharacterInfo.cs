// Stand-in for UnityEngine.CharacterInfo (Unity engine, not available off-device): a glyph's measures.
namespace UnityEngine
{
    public struct CharacterInfo
    {
        public int advance { get; set; }
    }
}
