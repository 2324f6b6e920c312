// Stand-in for DOTween's enums (DG.Tweening.Ease, LoopType, PathType; not on NuGet): the values
// the game names. EaseCurve gives each ease its curve.
namespace DG.Tweening
{
    public enum Ease
    {
        Linear, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutExpo, InOutElastic, OutBack, OutBounce
    }

    public enum LoopType { Restart, Yoyo }

    public enum PathType { Linear, CatmullRom }
}
