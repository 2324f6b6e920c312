// Stand-in for UnityEngine's Matrix4x4 (Unity engine, not available off-device): a 4x4 float matrix read
// and written by [row, column], starting from identity (the tilemap builds tile transforms this way).
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public struct Matrix4x4
    {
        [InlineArray(16)]
        private struct Cells { private float _c0; }

        private Cells _m; // column-major, as in Unity

        public float this[int row, int column]
        {
            get => _m[row + column * 4];
            set => _m[row + column * 4] = value;
        }

        public static Matrix4x4 identity
        {
            get
            {
                var m = new Matrix4x4();
                m[0, 0] = m[1, 1] = m[2, 2] = m[3, 3] = 1f;
                return m;
            }
        }
    }
}
