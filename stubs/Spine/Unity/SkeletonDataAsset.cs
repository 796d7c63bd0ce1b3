// Stand-in for Spine.Unity.SkeletonDataAsset: the skeleton data asset; blank art, so its data has no animations.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject
    {
        private SkeletonData skeletonData;

        internal SkeletonData GetSkeletonData()
        {
            return skeletonData ?? (skeletonData = new SkeletonData());
        }
    }
}
