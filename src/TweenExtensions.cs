/*
 * Extension that runs a DOTween path tween on a Transform but moves it through its Rigidbody2D, so
 * physics sees the motion.
 */
using DG.Tweening;
using UnityEngine;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;

public static class TweenExtensions
{
    public static TweenerCore<Vector3, Path, PathOptions> DOPathBody(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Ignore, int resolution = 10, Color? gizmoColor = null)
    {
        // A path needs at least one subdivision per segment, so zero or a negative value becomes
        // 1.
        if (resolution < 1) resolution = 1;
        var body = target.GetComponent<Rigidbody2D>();
        // Position is read from the Transform but written with MovePosition, so the target must
        // have a Rigidbody2D.
        var t = DOTween.To(PathPlugin.Get(),
            () => target.position,
            x => { body.MovePosition(x); },
            new Path(pathType, path, resolution, gizmoColor),
            duration).SetTarget(target);
        // The path mode is set after creation because DOTween.To takes no parameter for it.
        t.plugOptions.mode = pathMode;
        return t;
    }
}
