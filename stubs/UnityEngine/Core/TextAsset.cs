// Stand-in for UnityEngine.TextAsset (Unity engine, not available off-device): a text or binary file
// from the resources folder.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] _bytes;

        public TextAsset() : this("") { }

        public TextAsset(string text) { _bytes = Encoding.UTF8.GetBytes(text); }

        internal TextAsset(byte[] bytes) { _bytes = bytes; }

        public byte[] bytes { get { return _bytes; } }

        public string text { get { return new UTF8Encoding(false).GetString(_bytes).TrimStart('\uFEFF'); } }

        public override string ToString() { return text; }
    }
}
