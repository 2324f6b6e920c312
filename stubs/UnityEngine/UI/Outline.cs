// Stand-in for UnityEngine.UI.Outline (Unity UI, not available off-device): an outline effect,
// a Shadow drawn on four sides; kept as data.
namespace UnityEngine.UI
{
    public class Outline : Shadow { }
}
