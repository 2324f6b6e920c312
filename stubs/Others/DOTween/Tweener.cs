// Stand-in for DOTween's DG.Tweening.Tweener (not on NuGet): a tween of one value. On start it
// reads the value and fixes its from/to ends (From() swaps them at once); each step sets the
// value at the eased progress.
using System;

namespace DG.Tweening
{
    public abstract class Tweener : Tween
    {
        internal Action startup;
        internal Action<float> apply;

        internal override void Startup()
        {
            startup();
        }

        internal override void ApplyAt(float time)
        {
            apply(duration > 0 ? EaseCurve.Evaluate(ease, time / duration) : 1f);
        }
    }
}
