// Stand-in for DOTween's 2D physics module (DG.Tweening.DOTweenModulePhysics2D): turns a Rigidbody2D.
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTweenModulePhysics2D
    {
        // Tweens the body's rotation (degrees about Z, not wrapped: 720 more is two turns).
        public static Tweener DORotate(this Rigidbody2D target, float endValue, float duration) =>
            Tweener.Make(target, () => target.rotation, z => target.rotation = z, endValue, duration);
    }
}
