// Stand-in for Spine.Skeleton, Spine.SkeletonData and Spine.Animation: blank art, so a skeleton is only its data and an animation only its name.
using System.Collections.Generic;

namespace Spine
{
    public class Skeleton
    {
        public SkeletonData data;

        public Skeleton(SkeletonData data)
        {
            this.data = data;
        }
    }

    public class SkeletonData
    {
        public List<Animation> animations = new List<Animation>();
    }

    public class Animation
    {
        public string name;

        public Animation(string name)
        {
            this.name = name;
        }

        public string Name => name;
    }
}
