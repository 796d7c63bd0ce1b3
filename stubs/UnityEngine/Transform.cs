// Stand-in for UnityEngine.Transform: parent, ordered children, local values composed into world ones.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        private Transform _parent;
        internal readonly List<Transform> Children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get => _parent;
            set => SetParent(value, true);
        }

        public int childCount => Children.Count;

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, localPosition);
            set => localPosition = _parent == null ? value : Divide(Quaternion.Inverse(_parent.rotation) * (value - _parent.position), _parent.lossyScale);
        }

        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        /// <summary>
        /// Multiplies the scales axis by axis and ignores rotation; Unity's lossyScale differs
        /// under a rotated parent with non-uniform scale.
        /// </summary>
        public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 forward => rotation * Vector3.forward;

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            var pos = position;
            var rot = rotation;
            var scale = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;
            DetachFromParent();
            _parent = p;
            if (p != null) p.Children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                localScale = p == null ? scale : Divide(scale, p.lossyScale);
            }
            if (wasActive != gameObject.activeInHierarchy)
            {
                if (wasActive) EngineLoop.OnDeactivated(gameObject);
                else EngineLoop.OnActivated(gameObject);
            }
        }

        internal void DetachFromParent()
        {
            if (_parent != null) _parent.Children.Remove(this);
            _parent = null;
        }

        internal void MoveTo(Transform other)
        {
            other._parent = _parent;
            if (_parent != null) _parent.Children[_parent.Children.IndexOf(this)] = other;
            other.Children.AddRange(Children);
            foreach (var child in Children) child._parent = other;
            other.localPosition = localPosition;
            other.localRotation = localRotation;
            other.localScale = localScale;
        }

        public Transform GetChild(int index) => Children[index];

        /// <summary>
        /// For a root Unity gives its index among the scene's roots; this stub gives 0.
        /// </summary>
        public int GetSiblingIndex() => _parent == null ? 0 : _parent.Children.IndexOf(this);

        public void SetSiblingIndex(int index)
        {
            // On a root Unity reorders the scene's roots; this stub does nothing.
            if (_parent == null) return;
            _parent.Children.Remove(this);
            _parent.Children.Insert(Mathf.Clamp(index, 0, _parent.Children.Count), this);
        }

        public void SetAsFirstSibling() => SetSiblingIndex(0);

        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.Children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public void Translate(Vector3 translation) => position += rotation * translation;

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

        public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);

        public IEnumerator GetEnumerator() => Children.ToList().GetEnumerator();

        private static Vector3 Divide(Vector3 a, Vector3 b) =>
            new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
    }
}
