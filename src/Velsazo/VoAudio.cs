/*
 * Plays 2D sound effects through a fixed pool of 32 child AudioSources. Initialize builds the pool
 * and must run before either PlaySfx2D overload, because tracks stays null until then. Each play
 * takes a free source or, failing that, steals one that is playing at a lower priority.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Velsazo
{
    public class VoAudio : SingletonManager<VoAudio>
    {
        private const int kMaxTracks = 32;

        List<Track> tracks;

        public float musicVolume = 1;
        public float sfxVolume = 1;

        /// <summary>
        /// Pairs a pooled source with the priority of the sound it last started; the constructor
        /// parents the new GameObject under VoAudio.I's transform.
        /// </summary>
        class Track
        {
            public AudioSource source;
            public int priority;

            public Track()
            {
                var go = new GameObject("AudioSource", typeof(AudioSource));
                source = go.GetComponent<AudioSource>();
                priority = 0;

                go.transform.SetParent(VoAudio.I.transform);
            }
        }

        public void Initialize()
        {
            tracks = new List<Track>();

            for (int i = 0; i < kMaxTracks; i++)
                tracks.Add(new Track());
        }

        /// <summary>
        /// Resolves an SfxInfo to one clip and a random pitch in its range, and multiplies the
        /// volumes: a call volume of 0.5 with info.volume 0.8 plays at 0.4.
        /// </summary>
        public AudioSource PlaySfx2D(SfxInfo info, float volume = 1, float pan = 0, int priority = 0)
        {
            var clip = info.clips.PickRandom();
            var pitch = UnityEngine.Random.Range(info.minPitch, info.maxPitch);
            volume *= info.volume;

            return this.PlaySfx2D(clip, volume, pitch, pan, priority);
        }

        public AudioSource PlaySfx2D(AudioClip clip, float volume = 1, float pitch = 1, float pan = 0, int priority = 0)
        {
            Track pick = null;
            // A free track ends the search and wins even over a stealable track found earlier.
            // Example: at request priority 2, with every track busy at priorities 0 (3 s left), 1
            // and 0 (1 s left), the last track is picked; if no track is below 2, nothing plays
            // and null is returned.
            foreach (var track in tracks)
            {
                if (!track.source.isPlaying)
                {
                    pick = track;
                    break;
                }

                // Only a track below the requested priority may be stolen: the lowest, and among
                // equals the one with the least time left.
                if (track.priority < priority && (pick == null || track.priority < pick.priority
                    || (track.priority == pick.priority && GetTimeLeft(track) < GetTimeLeft(pick))))
                {
                    pick = track;
                }
            }

            if (pick == null)
                return null;

            pick.priority = priority;
            pick.source.clip = clip;
            pick.source.volume = volume;
            pick.source.pitch = pitch;
            pick.source.panStereo = pan;
            // A spatialBlend of 0 makes the source fully 2D, so pan acts as plain stereo panning.
            pick.source.spatialBlend = 0;
            pick.source.Play();

            return pick.source;
        }

        /// <summary>
        /// Seconds left in the current clip at the playhead, used to break ties between equal
        /// priorities.
        /// </summary>
        float GetTimeLeft(Track track)
        {
            return track.source.clip.length - track.source.time;
        }
    }
}
