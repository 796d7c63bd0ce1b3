// Stand-in for DOTween's UI module (DG.Tweening.DOTweenModuleUI): the DOxxx tweens of Graphic, RectTransform and Text.
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this Graphic target, float endValue, float duration) =>
            Tweener.Fade(target, () => target.color, c => target.color = c, endValue, duration);

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            var t = new Tweener(target, duration);
            Color from = default;
            t.startup = () =>
            {
                // SetRelative is ignored here, whereas DOTween would add endValue to the start
                // colour.
                from = target.color;
                float r = endValue.r - from.r, g = endValue.g - from.g, b = endValue.b - from.b, a = endValue.a - from.a;
                return (float)System.Math.Sqrt(r * r + g * g + b * b + a * a);
            };
            t.apply = p => target.color = new Color(
                from.r + (endValue.r - from.r) * p,
                from.g + (endValue.g - from.g) * p,
                from.b + (endValue.b - from.b) * p,
                from.a + (endValue.a - from.a) * p);
            return t;
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration) =>
            Tweener.Make(target, () => target.anchoredPosition, x => target.anchoredPosition = x, endValue, duration);

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration) =>
            Tweener.Make(target, () => target.sizeDelta, x => target.sizeDelta = x, endValue, duration);

        // Writes endValue in from the left; the part not yet written shows the old text, or random
        // digits with ScrambleMode.Numerals. Rich text tags are not treated apart (the callers pass false).
        public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled, ScrambleMode scrambleMode)
        {
            var t = new Tweener(target, duration);
            string from = "";
            t.startup = () =>
            {
                from = target.text ?? "";
                return endValue.Length;
            };
            t.apply = p =>
            {
                int shown = Mathf.Clamp(Mathf.RoundToInt(endValue.Length * p), 0, endValue.Length);
                var text = new StringBuilder(endValue.Substring(0, shown));
                if (scrambleMode == ScrambleMode.Numerals)
                    for (int i = shown; i < endValue.Length; i++) text.Append((char)('0' + Random.Range(0, 10)));
                else if (shown < endValue.Length && from.Length > shown)
                    text.Append(from.Substring(shown));
                target.text = text.ToString();
            };
            return t;
        }
    }
}
