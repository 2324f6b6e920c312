// Stand-in for DOTween's UI shortcuts (DG.Tweening.ShortcutExtensions46; not on NuGet): tweens of
// an Image's colour or alpha and of a RectTransform's size and anchored position.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions46
    {
        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Image target, Color endValue, float duration)
        {
            return DOTween.Make<Color, ColorOptions>(target, () => target.color, c => target.color = c, c => endValue, duration, DOTween.LerpColor, DOTween.SpeedColor);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Image target, float endValue, float duration)
        {
            return DOTween.Make<Color, ColorOptions>(target, () => target.color, c => target.color = c, c => new Color(c.r, c.g, c.b, endValue), duration, DOTween.LerpColor, DOTween.SpeedColor);
        }

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return Vector(target, () => target.sizeDelta, v => target.sizeDelta = v, v => endValue, duration);
        }

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return Vector(target, () => target.anchoredPosition, v => target.anchoredPosition = v, v => new Vector2(v.x, endValue), duration);
        }

        private static TweenerCore<Vector2, Vector2, VectorOptions> Vector(RectTransform target, DOGetter<Vector2> getter, DOSetter<Vector2> setter, System.Func<Vector2, Vector2> endFrom, float duration)
        {
            return DOTween.Make<Vector2, VectorOptions>(target, getter, setter, endFrom, duration, (a, b, p) => a + (b - a) * p, (a, b) => (b - a).magnitude);
        }
    }
}
