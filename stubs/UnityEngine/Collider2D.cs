// Stand-in for UnityEngine.Collider2D, BoxCollider2D and CircleCollider2D: axis-aligned shapes that the
// physics stand-in (Physics2D) overlaps and casts against; every contact is reported as a trigger.
using System;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        static Collider2D()
        {
            EngineLoop.PhysicsStep = Physics2D.Step;
        }

        public Vector2 offset { get; set; }

        // The Rigidbody2D on this object or the nearest parent that has one.
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();

        // The shape in world space: a box of half extents `half` whose corners are rounded by `radius`
        // (a circle has no half extents). A plain Collider2D has no shape.
        internal virtual bool WorldShape(out Vector2 center, out Vector2 half, out float radius)
        {
            center = half = Vector2.zero;
            radius = 0f;
            return false;
        }

        internal Vector2 WorldCenter() => transform.position + transform.rotation * Vector3.Scale(offset, transform.lossyScale);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        // The box stays axis-aligned: a rotated object gets the box that bounds its turned box.
        internal override bool WorldShape(out Vector2 center, out Vector2 half, out float radius)
        {
            var scale = transform.lossyScale;
            var right = transform.rotation * Vector3.right;
            float hx = Math.Abs(size.x * scale.x) / 2f, hy = Math.Abs(size.y * scale.y) / 2f;
            float cos = Math.Abs(right.x), sin = Math.Abs(right.y);
            center = WorldCenter();
            half = new Vector2(cos * hx + sin * hy, sin * hx + cos * hy);
            radius = 0f;
            return true;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal override bool WorldShape(out Vector2 center, out Vector2 half, out float radius)
        {
            var scale = transform.lossyScale;
            center = WorldCenter();
            half = Vector2.zero;
            radius = this.radius * Math.Max(Math.Abs(scale.x), Math.Abs(scale.y));
            return true;
        }
    }
}
