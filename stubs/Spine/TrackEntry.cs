// Stand-in for the Spine runtime's TrackEntry: one animation playing (or queued) on a track.
namespace Spine
{
    public class TrackEntry
    {
        internal bool loop, done;
        internal float time;
        internal TrackEntry next;

        internal TrackEntry(Animation animation, bool loop)
        {
            Animation = animation;
            this.loop = loop;
        }

        public Animation Animation { get; private set; }
    }
}
