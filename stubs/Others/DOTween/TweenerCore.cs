// Stand-in for DOTween's DG.Tweening.Core.TweenerCore<T1,T2,TPlugOptions> (not on NuGet): the
// concrete tweener type the DOTween.To and DO* shortcut methods return.
namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
    }
}
