// Stand-in for the Unity engine's audio: an AudioClip is a blank placeholder with a name and a
// length, and an AudioSource plays it in simulated time. No sound is made.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; internal set; }

        internal AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        bool playing;
        bool paused;
        double startAt;
        double pausedAt;

        /// <summary>True from PlayDelayed until the clip's length has run (always while looping); false while paused.</summary>
        public bool isPlaying
        {
            get { return playing && !paused && clip != null && (loop || Engine.time < startAt + clip.length); }
        }

        public void PlayDelayed(float delay)
        {
            playing = true;
            paused = false;
            startAt = Engine.time + delay;
        }

        public void Pause()
        {
            if (!playing || paused) return;
            paused = true;
            pausedAt = Engine.time;
        }

        public void UnPause()
        {
            if (!paused) return;
            paused = false;
            startAt += Engine.time - pausedAt;
        }

        public void Stop()
        {
            playing = false;
            paused = false;
        }
    }
}
