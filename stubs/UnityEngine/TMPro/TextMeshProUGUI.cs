// Stand-in for TMPro.TextMeshProUGUI (TextMesh Pro, ships with Unity, not available off-device):
// a TextMesh Pro label on a UI canvas (see TMP_Text).
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text, UnityEngine.UI.ILayoutElement { }
}
