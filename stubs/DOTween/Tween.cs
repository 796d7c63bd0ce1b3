// Stand-in for DOTween (DG.Tweening): tweens advanced by the engine loop, with their callbacks.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        private static readonly List<Tween> Running = new List<Tween>();
        internal TweenCallback onComplete;
        private readonly float _duration;
        private float _elapsed;

        protected Tween(float duration)
        {
            _duration = duration;
            if (Running.Count == 0) EngineLoop.TweenStep = StepAll;
            Running.Add(this);
        }

        protected abstract void Apply(float progress);

        private static void StepAll()
        {
            foreach (var tween in Running.ToArray())
            {
                tween._elapsed += Time.deltaTime;
                bool done = tween._elapsed >= tween._duration;
                tween.Apply(done ? 1f : tween._elapsed / tween._duration);
                if (!done) continue;
                Running.Remove(tween);
                tween.onComplete?.Invoke();
            }
        }
    }

    public class Tweener : Tween
    {
        private readonly System.Action<float> _apply;

        internal Tweener(float duration, System.Action<float> apply) : base(duration)
        {
            _apply = apply;
        }

        protected override void Apply(float progress) => _apply(progress);
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOShakePosition(this Camera target, float duration, Vector3 strength)
        {
            var origin = target.transform.position;
            return new Tweener(duration, p =>
            {
                var fade = 1f - p;
                target.transform.position = origin + new Vector3(
                    Random.Range(-strength.x, strength.x) * fade,
                    Random.Range(-strength.y, strength.y) * fade,
                    Random.Range(-strength.z, strength.z) * fade);
            });
        }
    }
}
