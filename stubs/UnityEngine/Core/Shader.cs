// Stand-in for UnityEngine.Shader (Unity engine, not available off-device): a named placeholder.
namespace UnityEngine
{
    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }
}
