// Stand-in for DG.Tweening.DOVirtual: tweens of a value handed to a callback, and delayed calls.
namespace DG.Tweening
{
    public static class DOVirtual
    {
        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate) =>
            Tweener.Make(null, () => from, v => onVirtualUpdate(v), to, duration);

        // As in DOTween, the delay ignores the time scale (DOTween's ignoreTimeScale defaults to true).
        public static Tween DelayedCall(float delay, TweenCallback callback)
        {
            var t = new Tweener(null, delay) { isIndependentUpdate = true };
            t.startup = () => 0f;
            t.apply = p =>
            {
                if (p >= 1f) callback();
            };
            return t;
        }
    }
}
