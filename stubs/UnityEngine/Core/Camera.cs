// Stand-in for UnityEngine.Camera (Unity engine, not available off-device): renders nothing; keeps its
// projection settings and maps world points to viewport/screen points with plain projection math
// (perspective or orthographic, looking along the camera's forward axis, on the stand-in screen).
// Camera.main is the first enabled camera in the scene tagged "MainCamera", else the first enabled one.
using UnityEngine.StandIn;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        [SerializeField] private float m_FieldOfView = 60f;
        [SerializeField] private bool m_Orthographic;
        [SerializeField] private float m_OrthographicSize = 5f;

        public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
        public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public TransparencySortMode transparencySortMode { get; set; }

        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (Camera c in Engine.SceneComponents(typeof(Camera)))
                {
                    if (!c.enabled) continue;
                    if (c.gameObject.tag == "MainCamera") return c;
                    if (first == null) first = c;
                }
                return first;
            }
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = m_Orthographic ? m_OrthographicSize : p.z * Mathf.Tan(m_FieldOfView * Mathf.Deg2Rad / 2f);
            if (halfHeight == 0f) return new Vector3(0.5f, 0.5f, p.z);
            return new Vector3(0.5f + p.x / (2f * halfHeight * aspect), 0.5f + p.y / (2f * halfHeight), p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var v = WorldToViewportPoint(position);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
    }
}
