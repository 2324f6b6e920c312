// Stand-in for DOTween's plugin option types and path type (DG.Tweening.Plugins.Options,
// DG.Tweening.Plugins.Core.PathCore; not on NuGet): only type arguments of TweenerCore here,
// since the stand-in's tweens carry their own interpolation.
namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { }
    public struct VectorOptions { }
    public struct ColorOptions { }
    public struct PathOptions { }
    public struct NoOptions { }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    public class Path { }
}
