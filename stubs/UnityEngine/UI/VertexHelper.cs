// Stand-in for UnityEngine.UI.VertexHelper (Unity UI, not available off-device): the vertex list a
// Graphic fills when it builds its mesh; kept as a plain list.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class VertexHelper : IDisposable
    {
        private readonly List<UIVertex> _verts = new List<UIVertex>();

        public int currentVertCount { get { return _verts.Count; } }
        public void Clear() { _verts.Clear(); }
        public void AddVert(UIVertex v) { _verts.Add(v); }
        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = _verts[i]; }
        public void SetUIVertex(UIVertex vertex, int i) { _verts[i] = vertex; }
        public void Dispose() { }
    }
}
