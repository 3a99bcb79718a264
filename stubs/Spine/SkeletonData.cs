// Stand-in for the Spine runtime's SkeletonData: the skeleton's animations, found by name.
using System.Collections.Generic;

namespace Spine
{
    public class SkeletonData
    {
        readonly List<Animation> mAnimations = new List<Animation>();

        internal SkeletonData((string name, float duration)[] animations)
        {
            foreach (var a in animations) mAnimations.Add(new Animation(a.name, a.duration));
        }

        public Animation FindAnimation(string animationName)
        {
            return mAnimations.Find(a => a.Name == animationName);
        }
    }
}
