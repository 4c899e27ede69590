// Stand-in for Unity's audio (a device: nothing is heard). Clips are blank placeholders with a
// length, and each Play or PlayOneShot writes a line with the clip's name and the volume.
using System;
using StandIn;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public sealed class AudioSource : Behaviour
    {
        double playedAt = double.NegativeInfinity;

        public float volume { get; set; } = 1f;
        public AudioClip clip { get; set; }
        public float time { get; set; }

        /// <summary>
        /// True from Play until the rest of the clip's length has passed.
        /// </summary>
        public bool isPlaying
        {
            get { return clip != null && Host.now - playedAt < clip.length; }
        }

        public void Play()
        {
            playedAt = Host.now - time;
            time = 0f;
            Write(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Write(clip);
        }

        void Write(AudioClip c)
        {
            Console.WriteLine("Audio: " + (c == null ? "no clip" : c.name) + " at volume " + volume.ToString("0.###"));
        }
    }
}
