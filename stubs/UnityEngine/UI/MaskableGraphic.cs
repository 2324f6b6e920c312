// Stand-in for UnityEngine.UI.MaskableGraphic (Unity UI, not available off-device): a Graphic that
// masks can clip; masking is drawing, so nothing is added here.
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic { }
}
