// Stand-in for DG.Tweening.TweenExtensions: kill a tween, start it at once, and read its path.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t != null) t.Stop(complete);
        }

        public static void ForceInit(this Tween t)
        {
            if (t != null && t.active && !t.startupDone) t.DoStartup();
        }

        // -1 when the tween is not a path tween or has not started.
        public static float PathLength(this Tween t) =>
            t is TweenerCore<Vector3, Path, PathOptions> p && p.startupDone ? p.endValue.length : -1f;

        // Vector3.zero when the tween is not a path tween or has not started.
        public static Vector3 PathGetPoint(this Tween t, float pathPercentage) =>
            t is TweenerCore<Vector3, Path, PathOptions> p && p.startupDone ? p.endValue.GetPoint(pathPercentage) : Vector3.zero;
    }
}
