// Stand-in for DG.Tweening.DOTween: the generic tweens, DOTween.To.
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration) =>
            Tweener.Make(null, () => startValue, setter, endValue, duration);

        public static TweenerCore<Vector3, Path, PathOptions> To(PathPlugin plugin, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Path endValue, float duration) =>
            plugin.Create(getter, setter, endValue, duration);
    }
}
