// Stand-in for the Spine runtime's Animation: a named clip with its duration in seconds (blank art, no timelines).
namespace Spine
{
    public class Animation
    {
        public float duration;

        public Animation(string name, float duration)
        {
            Name = name;
            this.duration = duration;
        }

        public string Name { get; private set; }
    }
}
