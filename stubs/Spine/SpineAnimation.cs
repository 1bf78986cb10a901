// Stand-in for Spine animation data (Spine.Unity): one animation's name, length and timed events, as the host fills it in.
using System.Collections.Generic;

namespace Spine.Unity
{
    public class SpineAnimation
    {
        public string name;
        public float duration = 1;
        public List<(string name, float time)> events = new List<(string name, float time)>();
    }
}
