/*
 * Holds a set of clips with a volume and pitch range, and plays one clip through a given
 * AudioSource.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Velsazo
{
    [System.Serializable]
    public class SfxInfo
    {
        public List<AudioClip> clips;
        public float volume = 1;
        public float minPitch = 1;
        public float maxPitch = 1;

        public void Play(AudioSource source, float volume = 1, float pitch = -1)
        {
            var clip = clips.PickRandom();
            // A pitch of -1 means the caller gave none, so a random pitch in [minPitch, maxPitch]
            // is drawn instead.
            source.pitch = pitch == -1 ? Random.Range(minPitch, maxPitch) : pitch;
            source.PlayOneShot(clip, this.volume * volume);
        }
    }
}
