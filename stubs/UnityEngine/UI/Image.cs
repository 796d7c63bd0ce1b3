// Stand-in for UnityEngine.UI.Image: keeps its sprite and sizes its rect to the sprite on SetNativeSize.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        // A canvas's default reference pixels per unit: one world unit of sprite is 100 canvas units.
        private const float ReferencePixelsPerUnit = 100f;

        public Sprite sprite { get; set; }

        public virtual void SetNativeSize()
        {
            if (sprite == null) return;
            var size = sprite.bounds.size;
            var rt = rectTransform;
            rt.anchorMax = rt.anchorMin;
            rt.sizeDelta = new Vector2(size.x, size.y) * ReferencePixelsPerUnit;
        }
    }
}
