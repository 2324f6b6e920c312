// Stand-in for UnityEngine.Renderer (Unity engine, not available off-device): draws nothing; keeps
// whether it is enabled and its materials (material makes a placeholder on first use, as Unity makes
// the renderer's own copy).
namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [SerializeField] private Material[] m_Materials = new Material[0];

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { m_Materials = new[] { value }; }
        }

        public Material material
        {
            get { return sharedMaterial ?? (sharedMaterial = new Material { name = name }); }
            set { sharedMaterial = value; }
        }

        public Material[] materials { get { return m_Materials; } set { m_Materials = value ?? new Material[0]; } }
    }
}
