// Stand-in for Unity's UnityEngine.AudioSource: the sound device's stand-in prints what it plays.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool mute { get; set; }

        public void PlayOneShot(AudioClip clip)
        {
            if (!mute && clip != null) Console.WriteLine("[sound] " + clip.name);
        }

        public void Play()
        {
            if (!mute && clip != null) Console.WriteLine("[music] " + clip.name);
        }
    }
}
