// Stand-in for UnityEngine.Material (Unity engine, not available off-device): keeps the color, texture
// offset and named shader properties it is given; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        public Color color { get; set; } = Color.white;
        public Vector2 mainTextureOffset { get; set; }

        public void SetColor(string name, Color value) { _properties[name] = value; }
        public void SetFloat(string name, float value) { _properties[name] = value; }
    }
}
