// Stand-in for TMPro.TMP_FontAsset (TextMesh Pro, ships with Unity, not available off-device): a
// font asset; a blank placeholder.
namespace TMPro
{
    public class TMP_FontAsset : UnityEngine.ScriptableObject { }
}
