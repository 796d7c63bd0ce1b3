// Stand-in for DG.Tweening.Tweener: a tween of one value, from where it is when the tween starts to an end value.
using System;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener : Tween
    {
        internal Func<float> startup;
        internal Action<float> apply;

        internal Tweener(object target, float duration) : base(target, duration)
        {
        }

        internal override float Startup() => startup();

        internal override void Apply(float position) => apply(position);

        // A Vector3 (or Vector2) value; SetRelative makes endValue an offset from the start.
        internal static Tweener Make(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            var t = new Tweener(target, duration);
            Vector3 from = default, to = endValue;
            t.startup = () =>
            {
                from = getter();
                if (t.isRelative) to = from + endValue;
                return (to - from).magnitude;
            };
            t.apply = p => setter(from + (to - from) * p);
            return t;
        }

        // The alpha of a colour.
        internal static Tweener Fade(object target, DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration) =>
            Make(target, () => getter().a, a =>
            {
                var c = getter();
                c.a = a;
                setter(c);
            }, endValue, duration);

        internal static Tweener Make(object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            var t = new Tweener(target, duration);
            float from = 0f, to = endValue;
            t.startup = () =>
            {
                from = getter();
                if (t.isRelative) to = from + endValue;
                return Math.Abs(to - from);
            };
            t.apply = p => setter(from + (to - from) * p);
            return t;
        }
    }
}
