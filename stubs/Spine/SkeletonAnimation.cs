// Stand-in for Spine's SkeletonAnimation component: advances its AnimationState each Update by both time scales; nothing is drawn.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public bool loop;
        public float timeScale = 1f;

        string mAnimationName;
        Spine.AnimationState mState;
        bool mAwake;

        // Made on first use, so it exists before Awake; a copy (Instantiate) gets its own.
        public Spine.AnimationState state
        {
            get
            {
                if (mState == null || !ReferenceEquals(mState.owner, this)) mState = new Spine.AnimationState(this, Find);
                return mState;
            }
        }

        public Spine.AnimationState AnimationState { get { return state; } }

        // Setting it (re)starts that animation on track 0; a value set before Awake is the start animation.
        public string AnimationName
        {
            get { return mAnimationName; }
            set
            {
                mAnimationName = value;
                if (mAwake) state.SetAnimation(0, value, loop);
            }
        }

        Spine.Animation Find(string animationName)
        {
            return skeletonDataAsset == null ? null : skeletonDataAsset.GetSkeletonData(true).FindAnimation(animationName);
        }

        void Awake()
        {
            mAwake = true;
            if (!string.IsNullOrEmpty(mAnimationName) && !state.HasTrack(0)) state.SetAnimation(0, mAnimationName, loop);
        }

        void Update()
        {
            state.Update(Time.deltaTime * timeScale);
        }
    }
}
