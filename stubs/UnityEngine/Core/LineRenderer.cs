// Stand-in for UnityEngine.LineRenderer (Unity engine, not available off-device): a Renderer that keeps
// its line's points.
namespace UnityEngine
{
    public sealed class LineRenderer : Renderer
    {
        [SerializeField] private Vector3[] m_Positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position)
        {
            if (index >= m_Positions.Length) System.Array.Resize(ref m_Positions, index + 1);
            m_Positions[index] = position;
        }

        public Vector3 GetPosition(int index) { return m_Positions[index]; }
    }
}
