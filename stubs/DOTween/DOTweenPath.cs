// Stand-in for DOTween Pro's DG.Tweening.DOTweenPath: a component that keeps a path's waypoints (drawn in the editor in Unity) and its Path.
using System.Collections.Generic;
using DG.Tweening.Plugins.Core.PathCore;
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenPath : MonoBehaviour
    {
        public List<Vector3> wps = new List<Vector3>();
        public Path path;
    }
}
