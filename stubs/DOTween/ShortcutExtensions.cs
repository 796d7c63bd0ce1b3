// Stand-in for DG.Tweening.ShortcutExtensions: the DOxxx tweens of Transform, Camera and Material, and DOKill; each tween's target is the object it was called on.
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            Tweener.Make(target, () => target.position, x => target.position = x, endValue, duration);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
            Tweener.Make(target, () => target.localPosition, x => target.localPosition = x, endValue, duration);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            Tweener.Make(target, () => target.localScale, x => target.localScale = x, endValue, duration);

        // Turns the shortest way on each axis to the given euler angles.
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            var t = new Tweener(target, duration);
            Vector3 from = default, change = default;
            t.startup = () =>
            {
                from = target.eulerAngles;
                // SetRelative is ignored here, whereas DOTween makes endValue an offset from the
                // start angles.
                change = new Vector3(Mathf.DeltaAngle(from.x, endValue.x), Mathf.DeltaAngle(from.y, endValue.y), Mathf.DeltaAngle(from.z, endValue.z));
                return change.magnitude;
            };
            t.apply = p => target.rotation = Quaternion.Euler(from + change * p);
            return t;
        }

        public static TweenerCore<Vector3, Path, PathOptions> DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10)
        {
            var t = DOTween.To(PathPlugin.Get(), () => target.position, x => target.position = x, new Path(pathType, path, resolution), duration);
            t.target = target;
            t.plugOptions.mode = pathMode;
            return t;
        }

        public static Tweener DOShakePosition(this Camera target, float duration, Vector3 strength) =>
            Shake(target, target.transform, duration, strength, 10, 90f, false, true);

        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato, float randomness, bool snapping, bool fadeOut) =>
            Shake(target, target, duration, strength, vibrato, randomness, snapping, fadeOut);

        public static Tweener DOFade(this Material target, float endValue, float duration) =>
            Tweener.Fade(target, () => target.color, c => target.color = c, endValue, duration);

        public static int DOKill(this Component target, bool complete = false) => Tween.KillTarget(target, complete);

        // Moves the local position through vibrato-a-second random offsets within strength (each turned
        // about half a turn from the one before, give or take randomness degrees), shrinking to nothing
        // if fadeOut, and ends where it started.
        private static Tweener Shake(object owner, Transform transform, float duration, Vector3 strength, int vibrato, float randomness, bool snapping, bool fadeOut)
        {
            var t = new Tweener(owner, duration);
            Vector3 origin = default;
            Vector3[] offsets = null;
            t.startup = () =>
            {
                origin = transform.localPosition;
                int count = System.Math.Max(2, (int)(vibrato * duration));
                offsets = new Vector3[count];
                float angle = Random.Range(0f, 360f);
                for (int i = 0; i < count - 1; i++)
                {
                    if (i > 0) angle += 180f + Random.Range(-randomness, randomness);
                    float fade = fadeOut ? 1f - (float)i / (count - 1) : 1f;
                    offsets[i] = new Vector3(Mathf.Cos(angle * Mathf.Deg2Rad) * strength.x, Mathf.Sin(angle * Mathf.Deg2Rad) * strength.y, Random.Range(-1f, 1f) * strength.z) * fade;
                }
                return 0f;
            };
            t.apply = p =>
            {
                float at = p * offsets.Length;
                int k = System.Math.Min((int)at, offsets.Length - 1);
                var from = k == 0 ? Vector3.zero : offsets[k - 1];
                var pos = origin + Vector3.Lerp(from, offsets[k], at - k);
                if (snapping) pos = new Vector3(Mathf.RoundToInt(pos.x), Mathf.RoundToInt(pos.y), Mathf.RoundToInt(pos.z));
                transform.localPosition = pos;
            };
            return t;
        }
    }
}
