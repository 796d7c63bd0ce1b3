// Stand-in for Spine.Unity.SkeletonGraphic, a UI graphic: keeps its data asset, skin, skeleton and animation state, and advances the state each frame; draws nothing.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonGraphic : UnityEngine.UI.MaskableGraphic
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName;
        private Skeleton skeleton;
        private AnimationState state;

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

        /// <summary>Builds the skeleton and a new animation state from the data asset (blank data without one); without overwrite, only when not built yet.</summary>
        public void Initialize(bool overwrite)
        {
            // A clone first holds its original's state (see SkeletonAnimation.Initialize).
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
