// Stand-in for Spine.Unity.SkeletonAnimation: keeps its data asset, skin, skeleton and animation state, and advances the state each frame; draws nothing.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName;
        public AnimationState state;
        private Skeleton skeleton;

        public AnimationState AnimationState
        {
            get
            {
                Initialize(false);
                return state;
            }
        }

        public Skeleton Skeleton
        {
            get
            {
                Initialize(false);
                return skeleton;
            }
        }

        /// <summary>The name of the animation playing on track 0, or null.</summary>
        public string AnimationName => state?.GetCurrent(0)?.animation.name;

        /// <summary>Builds the skeleton and a new animation state from the data asset (blank data without one); without overwrite, only when not built yet.</summary>
        public void Initialize(bool overwrite)
        {
            // Instantiate copies every field of a stand-in component, so a clone first holds its
            // original's state; it builds its own, as a Unity clone (whose state is not serialized) does.
            if (!overwrite && state != null && ReferenceEquals(state.owner, this)) return;
            var data = skeletonDataAsset != null ? skeletonDataAsset.GetSkeletonData() : new SkeletonData();
            skeleton = new Skeleton(data);
            state = new AnimationState(data, this);
        }

        private void Awake()
        {
            Initialize(false);
        }

        private void Update()
        {
            state.Update(Time.deltaTime);
        }
    }
}
