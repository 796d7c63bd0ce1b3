// Stand-in for DOTween's sprite module (DG.Tweening.DOTweenModuleSprite): fades a SpriteRenderer's color.
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTweenModuleSprite
    {
        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration) =>
            Tweener.Fade(target, () => target.color, c => target.color = c, endValue, duration);
    }
}
