// Stand-in for UnityEngine.Sprite (Unity engine, not available off-device): a blank image placeholder,
// named after its asset; Sprite.Create keeps its texture and rectangle.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, name = texture != null ? texture.name : "" };
        }
    }
}
