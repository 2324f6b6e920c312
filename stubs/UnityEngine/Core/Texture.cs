// Stand-in for UnityEngine.Texture (Unity engine, not available off-device): an image's size; nothing
// is drawn.
namespace UnityEngine
{
    public abstract class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }
}
