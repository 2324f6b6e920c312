// Stand-in part of DOTween (not on NuGet): the easing curves of the Ease values the game uses,
// mapping a time fraction 0..1 to a progress fraction (which Back/Elastic/Bounce may overshoot).
using System;

namespace DG.Tweening
{
    internal static class EaseCurve
    {
        internal static float Evaluate(Ease ease, float t)
        {
            double x = t;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutSine: return (float)(-(Math.Cos(Math.PI * x) - 1) / 2);
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return t * (2 - t);
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - (2 - 2 * t) * (2 - 2 * t) / 2;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
                case Ease.InOutExpo:
                    if (t <= 0 || t >= 1) return t <= 0 ? 0 : 1;
                    return (float)(x < 0.5 ? Math.Pow(2, 20 * x - 10) / 2 : (2 - Math.Pow(2, -20 * x + 10)) / 2);
                case Ease.InOutElastic:
                    if (t <= 0 || t >= 1) return t <= 0 ? 0 : 1;
                    double s = Math.Sin((20 * x - 11.125) * (2 * Math.PI / 4.5));
                    return (float)(x < 0.5 ? -(Math.Pow(2, 20 * x - 10) * s) / 2 : Math.Pow(2, -20 * x + 10) * s / 2 + 1);
                case Ease.OutBack:
                    const double c1 = 1.70158;
                    return (float)(1 + (c1 + 1) * Math.Pow(x - 1, 3) + c1 * Math.Pow(x - 1, 2));
                case Ease.OutBounce:
                    const double n = 7.5625, d = 2.75;
                    if (x < 1 / d) return (float)(n * x * x);
                    if (x < 2 / d) { x -= 1.5 / d; return (float)(n * x * x + 0.75); }
                    if (x < 2.5 / d) { x -= 2.25 / d; return (float)(n * x * x + 0.9375); }
                    x -= 2.625 / d;
                    return (float)(n * x * x + 0.984375);
                default: return t;
            }
        }
    }
}
