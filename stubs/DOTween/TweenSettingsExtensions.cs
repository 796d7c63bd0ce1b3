// Stand-in for DG.Tweening.TweenSettingsExtensions: the chained settings; like DOTween they ignore a null or killed tween.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null && t.active) t.easeType = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t != null && t.active) t.delay = delay;
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            if (t != null && t.active) t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        public static T SetSpeedBased<T>(this T t) where T : Tween
        {
            if (t != null && t.active) t.isSpeedBased = true;
            return t;
        }

        public static T SetRelative<T>(this T t) where T : Tween
        {
            if (t != null && t.active) t.isRelative = true;
            return t;
        }

        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            if (t != null && t.active) t.target = target;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active) t.onComplete = action;
            return t;
        }

        public static TweenerCore<Vector3, Path, PathOptions> SetLookAt(this TweenerCore<Vector3, Path, PathOptions> t, float lookAhead)
        {
            if (t != null && t.active) t.plugOptions.lookAhead = Mathf.Clamp(lookAhead, 0.0001f, 1f);
            return t;
        }
    }
}
