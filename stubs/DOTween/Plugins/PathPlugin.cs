// Stand-in for DG.Tweening.Plugins.PathPlugin: moves a value along a Path at constant speed and orients the target with SetLookAt.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening.Plugins
{
    public class PathPlugin
    {
        private static readonly PathPlugin Instance = new PathPlugin();

        public static PathPlugin Get() => Instance;

        internal TweenerCore<Vector3, Path, PathOptions> Create(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Path path, float duration)
        {
            var t = new TweenerCore<Vector3, Path, PathOptions>(null, duration) { endValue = path };
            t.startup = () =>
            {
                path.Begin(getter());
                return path.length;
            };
            t.apply = p =>
            {
                setter(path.GetPoint(p));
                if (t.plugOptions.lookAhead > 0f && t.target is Transform transform) Orient(transform, path, t.plugOptions, p);
            };
            return t;
        }

        private static void Orient(Transform transform, Path path, PathOptions options, float p)
        {
            float a = p, b = p + options.lookAhead;
            if (b > 1f)
            {
                b = 1f;
                a = 1f - options.lookAhead;
            }
            var dir = path.GetPoint(b) - path.GetPoint(a);
            if (dir.sqrMagnitude < 1e-10f) return;
            if (options.mode == PathMode.TopDown2D)
            {
                // Turns about Z so that the target's up (Y) axis points along the path.
                transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg - 90f);
            }
            else if (options.mode == PathMode.Full3D)
            {
                // Looks along the path with the world up kept up, as Quaternion.LookRotation(dir) does.
                float pitch = -(float)Math.Asin(Mathf.Clamp(dir.y / dir.magnitude, -1f, 1f)) * Mathf.Rad2Deg;
                transform.rotation = Quaternion.Euler(pitch, Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg, 0f);
            }
        }
    }
}
