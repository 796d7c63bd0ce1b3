// Stand-in for UnityEngine.RectTransform: anchors, pivot and size laid over the Transform's local position.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Axis
        {
            Horizontal,
            Vertical
        }

        private Vector2 _anchorMin = new Vector2(0.5f, 0.5f);
        private Vector2 _anchorMax = new Vector2(0.5f, 0.5f);
        private Vector2 _pivot = new Vector2(0.5f, 0.5f);
        private Vector2 _sizeDelta = new Vector2(100f, 100f);

        // The position of the pivot relative to the anchors, kept in the local position.
        public Vector2 anchoredPosition
        {
            get => (Vector2)localPosition - AnchorReference();
            set
            {
                var reference = AnchorReference();
                localPosition = new Vector3(reference.x + value.x, reference.y + value.y, localPosition.z);
            }
        }

        public Vector2 anchorMin
        {
            get => _anchorMin;
            set => KeepAnchoredPositions(() => _anchorMin = value);
        }

        public Vector2 anchorMax
        {
            get => _anchorMax;
            set => KeepAnchoredPositions(() => _anchorMax = value);
        }

        public Vector2 pivot
        {
            get => _pivot;
            set => KeepAnchoredPositions(() => _pivot = value);
        }

        public Vector2 sizeDelta
        {
            get => _sizeDelta;
            set => KeepAnchoredPositions(() => _sizeDelta = value);
        }

        // The rectangle in local space: the anchored share of the parent's size plus sizeDelta, placed around the pivot.
        public Rect rect
        {
            get
            {
                var parentSize = ParentSize();
                float width = parentSize.x * (_anchorMax.x - _anchorMin.x) + _sizeDelta.x;
                float height = parentSize.y * (_anchorMax.y - _anchorMin.y) + _sizeDelta.y;
                return new Rect(-_pivot.x * width, -_pivot.y * height, width, height);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            var parentSize = ParentSize();
            var delta = _sizeDelta;
            if (axis == Axis.Horizontal) delta.x = size - parentSize.x * (_anchorMax.x - _anchorMin.x);
            else delta.y = size - parentSize.y * (_anchorMax.y - _anchorMin.y);
            sizeDelta = delta;
        }

        private Vector2 ParentSize() => parent is RectTransform p ? p.rect.size : Vector2.zero;

        // The point of the parent's rect that the anchors give for this pivot; zero when the parent has no rect.
        private Vector2 AnchorReference()
        {
            if (!(parent is RectTransform p)) return Vector2.zero;
            var r = p.rect;
            float ax = _anchorMin.x + (_anchorMax.x - _anchorMin.x) * _pivot.x;
            float ay = _anchorMin.y + (_anchorMax.y - _anchorMin.y) * _pivot.y;
            return new Vector2(r.x + r.width * ax, r.y + r.height * ay);
        }

        // As in Unity, a change of anchors, pivot or size keeps the anchored positions of this rect and the rects below it.
        private void KeepAnchoredPositions(System.Action change)
        {
            var kept = new List<(RectTransform rt, Vector2 position)>();
            Collect(this, kept);
            change();
            foreach (var (rt, position) in kept) rt.anchoredPosition = position;
        }

        private static void Collect(Transform t, List<(RectTransform, Vector2)> kept)
        {
            if (t is RectTransform rt) kept.Add((rt, rt.anchoredPosition));
            foreach (var child in t.Children) Collect(child, kept);
        }
    }
}
