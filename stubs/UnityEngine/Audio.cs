// Stand-in for UnityEngine.AudioSource and AudioRolloffMode. Data only: nothing is heard. A
// source counts as playing from Play until Stop, or, for a clip that does not loop, until the
// clip has run through at the source's pitch in game time (Time.time).
using System;

namespace UnityEngine
{
    public enum AudioRolloffMode { Logarithmic = 0 }

    public class AudioSource : Behaviour
    {
        AudioClip source;
        bool playing, looping;
        float played, lastTime, vol = 1f, pit = 1f;

        public float spatialBlend;
        public bool playOnAwake = true;
        public AudioRolloffMode rolloffMode = AudioRolloffMode.Logarithmic;
        public float spread;
        public float minDistance = 1f;
        public float maxDistance = 500f;

        public AudioClip clip { get { return source; } set { Advance(); source = value; } }
        public bool loop { get { return looping; } set { Advance(); looping = value; } }
        public float volume { get { return vol; } set { vol = Mathf.Clamp01(value); } }
        public float pitch { get { return pit; } set { Advance(); pit = value; } }

        public bool isPlaying { get { Advance(); return playing; } }

        // Starts the clip from its beginning; without a clip nothing plays.
        public void Play()
        {
            playing = source != null;
            played = 0f;
            lastTime = Time.time;
        }

        public void Stop()
        {
            playing = false;
            played = 0f;
        }

        // Moves the play position on by the game time since the last look, at the pitch so far.
        void Advance()
        {
            float now = Time.time;
            if (playing)
            {
                played += Math.Max(0f, now - lastTime) * Math.Abs(pit);
                if (source == null) playing = false;
                // Ends within a ten-thousandth of a second of game time, as Invoke timers are due.
                else if (source.length - played <= 1e-4f * Math.Abs(pit))
                {
                    if (!looping) playing = false;
                    else played = source.length > 0f ? played % source.length : 0f;
                }
            }
            lastTime = now;
        }
    }
}
