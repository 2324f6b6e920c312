// Stand-in for UnityEngine.ParticleSystem (Unity engine, not available off-device): no particles; keeps
// whether it plays and the module settings the game writes (start color, shape box).
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        [SerializeField] private bool m_Playing;
        [SerializeField] private Color m_StartColor = Color.white;
        [SerializeField] private Vector3 m_Box = Vector3.one;

        public bool isPlaying { get { return m_Playing; } }

        public void Play() { m_Playing = true; }

        public void Stop() { m_Playing = false; }

        public MainModule main { get { return new MainModule(this); } }

        public ShapeModule shape { get { return new ShapeModule(this); } }

        // Unity's modules are views onto their particle system: setting a property on a copy sets the system.
        public struct MainModule
        {
            private readonly ParticleSystem _system;
            internal MainModule(ParticleSystem system) { _system = system; }
            public MinMaxGradient startColor { get { return _system.m_StartColor; } set { _system.m_StartColor = value.color; } }
        }

        public struct ShapeModule
        {
            private readonly ParticleSystem _system;
            internal ShapeModule(ParticleSystem system) { _system = system; }
            public Vector3 box { get { return _system.m_Box; } set { _system.m_Box = value; } }
        }

        public struct MinMaxGradient
        {
            public Color color { get; set; }
            public MinMaxGradient(Color color) { this.color = color; }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
        }
    }
}
