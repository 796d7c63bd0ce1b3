/*
 * Extension that tweens an Image's width toward a target while keeping its height in the sprite's
 * aspect ratio.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public static class GameHelperDOTween
{
    public static Tween DOSetSizeFollowWidth(this Image img, int maxWidth, float time)
    {
        // Callers get null rather than a tween when no sprite is set.
        if (img.sprite == null) return null;
        var rt = img.GetComponent<RectTransform>();
        // Height over width: a 100 by 50 sprite gives 0.5, so width 200 yields height 100.
        var aspect = img.sprite.bounds.size.y / img.sprite.bounds.size.x;
        return DOVirtual.Float(rt.sizeDelta.x, maxWidth, time, value => { rt.sizeDelta = new Vector2(value, value * aspect); });
    }
}
