using UnityEngine;
using UnityEngine.UI;

namespace Belmevia
{
    public static class RectTransformExtend
    {
        /// <summary>
        /// Fits an icon inside its parent, sizeMinusViaParent smaller than it (half of it a side):
        /// native size, then width fitted, then shrunk to the height if taller.
        /// </summary>
        public static void ResizeIconReward(this RectTransform iconRectTransform, float sizeMinusViaParent)
        {
            Vector2 parentSizeDelta = iconRectTransform.transform.parent.GetComponent<RectTransform>().sizeDelta;
            Vector2 oldAnchorMax = iconRectTransform.anchorMax;
            Vector2 oldAnchorMin = iconRectTransform.anchorMin;

            // SetNativeSize changes the anchors, so they are saved before and restored after.
            iconRectTransform.GetComponent<Image>().SetNativeSize();

            iconRectTransform.anchorMax = oldAnchorMax;
            iconRectTransform.anchorMin = oldAnchorMin;
            iconRectTransform.anchoredPosition = Vector3.zero;

            // With 30 less, parent 200 wide, icon 100x80: ratio 1.7, giving 170x136.
            float ratioIcon = (parentSizeDelta.x - sizeMinusViaParent) / iconRectTransform.sizeDelta.x;
            iconRectTransform.sizeDelta = new Vector2(parentSizeDelta.x - sizeMinusViaParent, iconRectTransform.sizeDelta.y * ratioIcon);

            float ratioIcon2 = (parentSizeDelta.y - sizeMinusViaParent) / iconRectTransform.sizeDelta.y;
            // Only shrinks; with parent height 120, 136 becomes 90 and width 170 times 90/136,
            // about 112.5, keeping the aspect.
            if(ratioIcon2 <= 1)
                iconRectTransform.sizeDelta = new Vector2(iconRectTransform.sizeDelta.x * ratioIcon2, parentSizeDelta.y - sizeMinusViaParent);
        }
    }
}
