// Stand-in for Unity's UnityEngine.AudioClip and AudioSource: no sound; a source is playing from
// Play until its clip's length has passed in unscaled time (or Stop; a looping one until Stop).
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        // For the host: a placeholder clip has a name and a length in seconds.
        public float length { get; set; }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        [NonSerialized] bool playing;
        [NonSerialized] double endsAt;

        public bool isPlaying
        {
            get { return playing && enabledFlag && go.ActiveInHierarchy && (loop || Time.unscaledNow < endsAt); }
        }

        public void Play()
        {
            playing = clip != null;
            if (playing) endsAt = Time.unscaledNow + clip.length;
        }

        public void Stop() { playing = false; }
    }
}
