// Stand-in for UnityEngine.UI.ScrollRect: places its content for a normalized position and reports content moves
// through onValueChanged; it takes no drags and does no inertia or elasticity.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : MonoBehaviour
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        private bool _tracking;
        private Vector2 _prevMin;
        private Vector2 _prevSize;
        private Vector2 _prevViewSize;

        public RectTransform content { get; set; }
        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();

        // 0 shows the bottom of the content, 1 its top; the view is the scroll rect's own rect.
        public float verticalNormalizedPosition
        {
            get
            {
                if (content == null) return 0f;
                var view = View.rect;
                var bounds = ContentBounds();
                return Normalized(view.y, view.height, bounds.y, bounds.height);
            }
            set
            {
                if (content == null) return;
                var view = View.rect;
                var bounds = ContentBounds();
                // Unity moves the content only when the shift exceeds 0.01 and also zeroes its
                // scroll velocity; this stub shifts it by any amount.
                float newMin = view.y - value * (bounds.height - view.height);
                var local = content.localPosition;
                local.y += newMin - bounds.y;
                content.localPosition = local;
            }
        }

        /// <summary>
        /// Unity measures against the viewport RectTransform when one is set and falls back to its
        /// own; this stub has no viewport and always uses its own rect.
        /// </summary>
        private RectTransform View => (RectTransform)transform;

        private void OnDisable()
        {
            _tracking = false;
        }

        private void LateUpdate()
        {
            if (content == null) return;
            var view = View.rect;
            var bounds = ContentBounds();
            var min = new Vector2(bounds.x, bounds.y);
            bool moved = _tracking && (min != _prevMin || bounds.size != _prevSize || view.size != _prevViewSize);
            _tracking = true;
            _prevMin = min;
            _prevSize = bounds.size;
            _prevViewSize = view.size;
            if (moved)
                onValueChanged.Invoke(new Vector2(Normalized(view.x, view.width, bounds.x, bounds.width), Normalized(view.y, view.height, bounds.y, bounds.height)));
        }

        // The content's rect in the view's local space.
        private Rect ContentBounds()
        {
            var r = content.rect;
            var a = ToView(Corner(content, r.x, r.y));
            var b = ToView(Corner(content, r.x + r.width, r.y + r.height));
            return new Rect(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Abs(b.x - a.x), Math.Abs(b.y - a.y));
        }

        private static Vector3 Corner(Transform t, float x, float y) =>
            t.position + t.rotation * Vector3.Scale(t.lossyScale, new Vector3(x, y, 0f));

        private Vector2 ToView(Vector3 world)
        {
            var p = Quaternion.Inverse(View.rotation) * (world - View.position);
            var scale = View.lossyScale;
            return new Vector2(p.x / scale.x, p.y / scale.y);
        }

        private static float Normalized(float viewMin, float viewSize, float contentMin, float contentSize)
        {
            if (contentSize <= viewSize) return viewMin > contentMin ? 1f : 0f;
            return (viewMin - contentMin) / (contentSize - viewSize);
        }
    }
}
