// Stand-in for UnityEngine.SpriteRenderer (Unity engine, not available off-device): a Renderer that
// keeps the sprite it shows.
namespace UnityEngine
{
    public sealed class SpriteRenderer : Renderer
    {
        [SerializeField] private Sprite m_Sprite;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
    }
}
