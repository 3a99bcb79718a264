// Stand-in for Spine's SkeletonDataAsset: the placeholder skeleton's animation names and durations (blank art).
namespace Spine.Unity
{
    public class SkeletonDataAsset
    {
        readonly SkeletonData mData;

        public SkeletonDataAsset(params (string name, float duration)[] animations)
        {
            mData = new SkeletonData(animations);
        }

        public SkeletonData GetSkeletonData(bool quiet) { return mData; }
    }
}
