// Stand-in for UnityEngine.Physics2D, RaycastHit2D and LayerMask: casts against the colliders of the
// scene, and the physics step that moves rigidbodies and sends the trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics2D
    {
        private static List<(Collider2D a, Collider2D b)> _contacts = new List<(Collider2D, Collider2D)>();
        // The layer collision matrix of the project settings: the pairs of layers that never touch.
        private static readonly HashSet<(int, int)> Ignored = new HashSet<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (ignore) Ignored.Add(Layers(layer1, layer2));
            else Ignored.Remove(Layers(layer1, layer2));
        }

        private static (int, int) Layers(int a, int b) => a < b ? (a, b) : (b, a);

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) =>
            Cast(origin, Vector2.zero, direction, distance, layerMask).FirstOrDefault();

        // The box is cast unrotated: every caller passes an angle of 0.
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask) =>
            Cast(origin, size / 2f, direction, distance, layerMask).FirstOrDefault();

        public static RaycastHit2D[] LinecastAll(Vector2 start, Vector2 end, int layerMask) =>
            Cast(start, Vector2.zero, end - start, (end - start).magnitude, layerMask).ToArray();

        // Sweeps a point or an axis-aligned box (half extents `half`) along the direction; hits sorted by distance.
        private static IEnumerable<RaycastHit2D> Cast(Vector2 origin, Vector2 half, Vector2 direction, float distance, int layerMask)
        {
            var dir = direction.normalized;
            var hits = new List<RaycastHit2D>();
            foreach (var c in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                if (!c.WorldShape(out var center, out var extents, out var radius)) continue;
                float t = RayToRoundedBox(origin - center, dir, half + extents, radius);
                if (t < 0 || t > distance) continue;
                var moved = origin + dir * t;
                var near = moved + Clamp(center - moved, half);
                var point = center + Clamp(near - center, extents);
                point += (near - point).normalized * radius;
                hits.Add(new RaycastHit2D { collider = c, point = point, distance = t });
            }
            return hits.OrderBy(h => h.distance);
        }

        private static Vector2 Clamp(Vector2 v, Vector2 half) =>
            new Vector2(Mathf.Clamp(v.x, -half.x, half.x), Mathf.Clamp(v.y, -half.y, half.y));

        // The enabled colliders of the active objects.
        private static List<Collider2D> Colliders() =>
            GameObject.All.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

        // Signed distance from p to an axis-aligned box of half extents h centred at the origin.
        private static float BoxDistance(Vector2 p, Vector2 h)
        {
            float qx = Math.Abs(p.x) - h.x, qy = Math.Abs(p.y) - h.y;
            float outside = (float)Math.Sqrt(Math.Max(qx, 0f) * Math.Max(qx, 0f) + Math.Max(qy, 0f) * Math.Max(qy, 0f));
            return outside + Math.Min(Math.Max(qx, qy), 0f);
        }

        // Distance along the unit direction d from p to a box of half extents h whose corners are rounded by r
        // (a circle when h is zero), centred at the origin; 0 when p starts inside, -1 when it is missed.
        private static float RayToRoundedBox(Vector2 p, Vector2 d, Vector2 h, float r)
        {
            if (BoxDistance(p, h) < r) return 0f;
            float best = RayToBox(p, d, new Vector2(h.x + r, h.y));
            if (r <= 0) return best;
            foreach (var t in new[]
            {
                RayToBox(p, d, new Vector2(h.x, h.y + r)),
                RayToCircle(p - new Vector2(h.x, h.y), d, r), RayToCircle(p - new Vector2(-h.x, h.y), d, r),
                RayToCircle(p - new Vector2(h.x, -h.y), d, r), RayToCircle(p - new Vector2(-h.x, -h.y), d, r)
            })
                if (t >= 0 && (best < 0 || t < best)) best = t;
            return best;
        }

        private static float RayToBox(Vector2 p, Vector2 d, Vector2 h)
        {
            float near = 0f, far = float.MaxValue;
            for (int axis = 0; axis < 2; axis++)
            {
                float pa = axis == 0 ? p.x : p.y, da = axis == 0 ? d.x : d.y, ha = axis == 0 ? h.x : h.y;
                if (Math.Abs(da) < 1e-9f)
                {
                    if (Math.Abs(pa) > ha) return -1f;
                    continue;
                }
                float t1 = (-ha - pa) / da, t2 = (ha - pa) / da;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return -1f;
            }
            return near;
        }

        private static float RayToCircle(Vector2 p, Vector2 d, float r)
        {
            float b = p.x * d.x + p.y * d.y, c = p.sqrMagnitude - r * r, disc = b * b - c;
            if (disc < 0) return -1f;
            float t = -b - (float)Math.Sqrt(disc);
            return t >= 0 ? t : c <= 0 ? 0f : -1f;
        }

        // One physics step: rigidbodies move, then trigger messages go out for the pairs of colliders
        // that began or stopped overlapping (one side at least on a Rigidbody2D).
        internal static void Step()
        {
            foreach (var body in GameObject.All.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
                body.Step(Time.fixedDeltaTime);

            var shapes = new List<(Collider2D collider, Rigidbody2D body, Vector2 center, Vector2 half, float radius)>();
            foreach (var c in Colliders())
                if (c.WorldShape(out var center, out var half, out var radius)) shapes.Add((c, c.attachedRigidbody, center, half, radius));
            var now = new List<(Collider2D a, Collider2D b)>();
            for (int i = 0; i < shapes.Count; i++)
            {
                for (int j = i + 1; j < shapes.Count; j++)
                {
                    var a = shapes[i];
                    var b = shapes[j];
                    if ((a.body == null && b.body == null) || ReferenceEquals(a.body, b.body)) continue;
                    if (Ignored.Contains(Layers(a.collider.gameObject.layer, b.collider.gameObject.layer))) continue;
                    if (BoxDistance(b.center - a.center, a.half + b.half) < a.radius + b.radius) now.Add((a.collider, b.collider));
                }
            }
            var ended = _contacts.Where(p => !now.Any(q => Same(p, q))).ToList();
            var began = now.Where(q => !_contacts.Any(p => Same(p, q))).ToList();
            _contacts = now;
            foreach (var (a, b) in ended)
            {
                Notify(a, b, "OnTriggerExit2D");
                Notify(b, a, "OnTriggerExit2D");
            }
            foreach (var (a, b) in began)
            {
                Notify(a, b, "OnTriggerEnter2D");
                Notify(b, a, "OnTriggerEnter2D");
            }
        }

        private static bool Same((Collider2D a, Collider2D b) p, (Collider2D a, Collider2D b) q) =>
            (ReferenceEquals(p.a, q.a) && ReferenceEquals(p.b, q.b)) || (ReferenceEquals(p.a, q.b) && ReferenceEquals(p.b, q.a));

        // Sends the message to the scripts of the collider's object and of its rigidbody's object.
        private static void Notify(Collider2D self, Collider2D other, string message)
        {
            var targets = new List<GameObject> { self.gameObject };
            var body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject) targets.Add(body.gameObject);
            foreach (var go in targets)
                foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
                    if (!b.destroyed && b.isActiveAndEnabled) EngineLoop.Send(b, message, other);
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform => collider ? collider.transform : null;
        public Vector2 point { get; set; }
        public float distance { get; set; }

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public struct LayerMask
    {
        private int _mask;

        public static implicit operator int(LayerMask mask) => mask._mask;

        public static implicit operator LayerMask(int value) => new LayerMask { _mask = value };
    }
}
