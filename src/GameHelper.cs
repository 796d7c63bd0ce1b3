using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class GameHelper
{
    // Sprite pixels in one world unit, as sprites are imported.
    private const float PixelsPerUnit = 100f;

    /// <summary>
    /// Sets the image width to maxWidth and its height by the sprite's aspect; the instant twin of
    /// GameHelperDOTween.DOSetSizeFollowWidth. Does nothing without a sprite.
    /// </summary>
    public static void SetSizeFollowWidth(this Image img, int maxWidth)
    {
        if (img.sprite == null) return;
        var size = img.sprite.bounds.size;
        img.rectTransform.sizeDelta = new Vector2(maxWidth, maxWidth * size.y / size.x);
    }

    /// <summary>
    /// Sets the image height to maxHeight and its width by the sprite's aspect. Does nothing
    /// without a sprite.
    /// </summary>
    public static void SetSizeFollowHeight(this Image img, int maxHeight)
    {
        if (img.sprite == null) return;
        var size = img.sprite.bounds.size;
        img.rectTransform.sizeDelta = new Vector2(maxHeight * size.x / size.y, maxHeight);
    }

    /// <summary>
    /// Scales the renderer evenly so its sprite stands height pixels tall. Does nothing without a
    /// sprite.
    /// </summary>
    public static void SetSizeY(SpriteRenderer renderer, float height)
    {
        if (renderer.sprite == null) return;
        var scale = height / (renderer.sprite.bounds.size.y * PixelsPerUnit);
        renderer.transform.localScale = new Vector3(scale, scale, 1f);
    }

    /// <summary>
    /// The direction's angle in degrees, counter-clockwise from +x: (0, 1) gives 90.
    /// </summary>
    public static float GetAngle(Vector2 direct)
    {
        return Mathf.Atan2(direct.y, direct.x) * Mathf.Rad2Deg;
    }

    /// <summary>
    /// The direct children of parent, in sibling order.
    /// </summary>
    public static List<Transform> GetAllChilds(Transform parent)
    {
        var childs = new List<Transform>();
        for (int i = 0; i < parent.childCount; i++)
        {
            childs.Add(parent.GetChild(i));
        }
        return childs;
    }
}
