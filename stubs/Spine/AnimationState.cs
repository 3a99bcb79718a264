// Stand-in for the Spine runtime's AnimationState: plays each track's animation for its duration, raises Complete at each end,
// then moves to the queued animation, loops, or stays done.
using System.Collections.Generic;

namespace Spine
{
    public delegate void TrackEntryDelegate(TrackEntry trackEntry);

    public class AnimationState
    {
        public float TimeScale = 1f;
        public event TrackEntryDelegate Complete;

        internal readonly object owner;
        readonly System.Func<string, Animation> mFind;
        readonly Dictionary<int, TrackEntry> mTracks = new Dictionary<int, TrackEntry>();

        internal AnimationState(object owner, System.Func<string, Animation> find)
        {
            this.owner = owner;
            mFind = find;
        }

        internal bool HasTrack(int trackIndex) { return mTracks.ContainsKey(trackIndex); }

        // An unknown name plays nothing (the track is cleared).
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            Animation a = mFind(animationName);
            if (a == null)
            {
                mTracks.Remove(trackIndex);
                return null;
            }
            return mTracks[trackIndex] = new TrackEntry(a, loop);
        }

        // Queued after the track's last entry; starts at once if the track is empty or done. The delay is not modelled.
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            Animation a = mFind(animationName);
            if (a == null) return null;
            TrackEntry entry = new TrackEntry(a, loop), last;
            if (!mTracks.TryGetValue(trackIndex, out last) || last.done) return mTracks[trackIndex] = entry;
            while (last.next != null) last = last.next;
            return last.next = entry;
        }

        internal void Update(float delta)
        {
            delta *= TimeScale;
            if (delta <= 0f) return;
            foreach (int track in new List<int>(mTracks.Keys))
            {
                TrackEntry e, now;
                if (!mTracks.TryGetValue(track, out e) || e.done) continue;
                e.time += delta;
                float d = e.Animation.duration;
                if (e.time < d) continue;
                if (Complete != null) Complete(e);
                if (!mTracks.TryGetValue(track, out now) || now != e) continue;
                float over = d > 0f ? (e.time - d) % d : 0f;
                if (e.next != null)
                {
                    mTracks[track] = e.next;
                    e.next.time = over;
                }
                else if (e.loop) e.time = over;
                else e.done = true;
            }
        }
    }
}
