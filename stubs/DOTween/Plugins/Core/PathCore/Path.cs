// Stand-in for DG.Tweening.Plugins.Core.PathCore.Path: the waypoints of a path tween, measured when the tween starts.
using System;
using UnityEngine;

namespace DG.Tweening.Plugins.Core.PathCore
{
    public class Path
    {
        // The length from the waypoint before to each waypoint (0 for the first).
        public float[] wpLengths;
        internal float length;
        private readonly PathType _type;
        private readonly int _subdivisions;
        private Vector3[] _wps;
        private float[] _lengths;

        /// <summary>
        /// In this stub, gizmoColor is ignored, while in DOTween the path keeps it as the colour
        /// its gizmo is drawn in.
        /// </summary>
        public Path(PathType type, Vector3[] waypoints, int subdivisionsXSegment, Color? gizmoColor = null)
        {
            _type = type;
            _wps = waypoints;
            _subdivisions = Math.Max(1, subdivisionsXSegment);
        }

        private int Steps => _type == PathType.Linear ? 1 : _subdivisions;

        // The tween starts where its target is: that point comes first unless the path already starts there.
        internal void Begin(Vector3 start)
        {
            if (_wps.Length == 0 || (_wps[0] - start).sqrMagnitude > 0.000001f)
            {
                var all = new Vector3[_wps.Length + 1];
                all[0] = start;
                _wps.CopyTo(all, 1);
                _wps = all;
            }
            int steps = Steps;
            _lengths = new float[(_wps.Length - 1) * steps + 1];
            wpLengths = new float[_wps.Length];
            var previous = _wps[0];
            for (int i = 1; i < _lengths.Length; i++)
            {
                var point = Evaluate((i - 1) / steps, (float)((i - 1) % steps + 1) / steps);
                float d = (point - previous).magnitude;
                _lengths[i] = _lengths[i - 1] + d;
                wpLengths[(i - 1) / steps + 1] += d;
                previous = point;
            }
            length = _lengths[_lengths.Length - 1];
        }

        // The point at the given fraction of the path's length.
        internal Vector3 GetPoint(float perc)
        {
            if (_lengths.Length == 1) return _wps[0];
            float at = Mathf.Clamp01(perc) * length;
            int i = 1;
            while (i < _lengths.Length - 1 && _lengths[i] < at) i++;
            float span = _lengths[i] - _lengths[i - 1];
            float f = span > 0f ? Mathf.Clamp01((at - _lengths[i - 1]) / span) : 1f;
            int steps = Steps;
            return Evaluate((i - 1) / steps, ((i - 1) % steps + f) / steps);
        }

        private Vector3 Evaluate(int segment, float t)
        {
            var p1 = _wps[segment];
            var p2 = _wps[segment + 1];
            if (_type == PathType.Linear) return p1 + (p2 - p1) * t;
            var p0 = _wps[Math.Max(segment - 1, 0)];
            var p3 = _wps[Math.Min(segment + 2, _wps.Length - 1)];
            float t2 = t * t, t3 = t2 * t;
            return 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t2 + (3f * p1 - p0 - 3f * p2 + p3) * t3);
        }
    }
}
