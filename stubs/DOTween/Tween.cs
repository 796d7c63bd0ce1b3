// Stand-in for DG.Tweening.Tween: a tween advanced by the engine loop, with its delay, ease, speed base, callback and DOTween's safe mode.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        private static readonly List<Tween> Active = new List<Tween>();

        internal object target;
        internal float duration;
        internal float delay;
        internal Ease easeType = Ease.OutQuad;
        internal bool isRelative;
        internal bool isSpeedBased;
        internal bool isIndependentUpdate;
        internal bool active = true;
        internal bool startupDone;
        internal TweenCallback onComplete;
        private float _elapsed;

        static Tween()
        {
            EngineLoop.TweenStep = Update;
            EngineLoop.Resetting += Clear;
        }

        internal Tween(object target, float duration)
        {
            this.target = target;
            this.duration = duration;
            Active.Add(this);
        }

        // Takes the start values and returns the distance the tween covers (used when it is speed-based).
        internal abstract float Startup();

        // Sets the value at the given eased position (0 at the start, 1 at the end).
        internal abstract void Apply(float position);

        private static void Update()
        {
            foreach (var t in Active.ToArray())
            {
                if (!t.active) continue;
                try
                {
                    // Safe mode: a tween whose target was destroyed stops without its callback.
                    if (t.target is UnityEngine.Object o && o == null) t.Remove();
                    else t.Advance(t.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
                }
                catch (Exception e)
                {
                    // Safe mode: an error inside a tween kills that tween and is logged.
                    t.Remove();
                    Debug.LogException(e);
                }
            }
        }

        // EngineLoop.Reset starts the program anew: the tweens of the run before are dropped.
        private static void Clear()
        {
            foreach (var t in Active) t.active = false;
            Active.Clear();
        }

        internal static int KillTarget(object target, bool complete)
        {
            int count = 0;
            foreach (var t in Active.ToArray())
            {
                if (!t.active || !ReferenceEquals(t.target, target)) continue;
                t.Stop(complete);
                count++;
            }
            return count;
        }

        private void Advance(float dt)
        {
            _elapsed += dt;
            if (_elapsed < delay) return;
            if (!startupDone) DoStartup();
            float p = duration > 0 ? Math.Min(1f, (_elapsed - delay) / duration) : 1f;
            Apply(Evaluate(easeType, p));
            if (p >= 1f) Complete();
        }

        internal void DoStartup()
        {
            startupDone = true;
            float distance = Startup();
            // A speed-based tween was given units per second: its duration is known only now.
            if (isSpeedBased) duration = distance / duration;
        }

        internal void Stop(bool complete)
        {
            if (!active) return;
            if (!complete)
            {
                Remove();
                return;
            }
            if (!startupDone) DoStartup();
            Apply(Evaluate(easeType, 1f));
            Complete();
        }

        private void Complete()
        {
            Remove();
            onComplete?.Invoke();
        }

        private void Remove()
        {
            active = false;
            Active.Remove(this);
        }

        private static float Evaluate(Ease ease, float p)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return p;
                case Ease.InOutSine:
                    return -0.5f * ((float)Math.Cos(Math.PI * p) - 1f);
                case Ease.OutCubic:
                    p -= 1f;
                    return p * p * p + 1f;
                default:
                    // OutQuad, DOTween's default ease, which Unset and any other value fall back to.
                    return -p * (p - 2f);
            }
        }
    }
}
