/*
 * Tests the sound track pool and SfxInfo playback. VoAudio.Initialize makes 32 AudioSource tracks.
 * PlaySfx2D takes the first idle track in scene order, or steals a busy one by priority and then
 * by time left. SfxInfo.Play plays a one-shot on a given source with a pitch from its range. Clip
 * builds a mono clip of 1000 samples a second, so its length in seconds is the number passed.
 */
using System.Collections.Generic;
using UnityEngine;
using Velsazo;
using Xunit;

public class AudioTests : SceneTest
{
	static AudioClip Clip (float seconds)
	{
		return AudioClip.Create ("clip", (int)(seconds * 1000), 1, 1000, false);
	}

	[Fact]
	public void PlaySfx2DTakesAnIdleTrackWithTheInfosVolumeAndAPitchInItsRange ()
	{
		VoAudio.I.Initialize ();
		var tracks = Object.FindObjectsOfType<AudioSource> ();
		Assert.Equal (32, tracks.Length);

		var info = new SfxInfo { clips = new List<AudioClip> { Clip (1) }, volume = 0.5f, minPitch = 1.5f, maxPitch = 2 };
		// The expected 0.25 is the info's volume 0.5 scaled by the 0.5 passed here.
		var first = VoAudio.I.PlaySfx2D (info, 0.5f);
		Assert.Same (tracks [0], first);
		Assert.True (first.isPlaying);
		Assert.Equal (0.25f, first.volume);
		Assert.InRange (first.pitch, 1.5f, 2);
		Assert.Same (tracks [1], VoAudio.I.PlaySfx2D (info));

		// At pitch 1.5 to 2 the one-second clip lasts at most about 0.67 s, so after 0.7 s track 0
		// is idle again and comes first.
		Engine.Step (0.7f);
		Assert.Same (tracks [0], VoAudio.I.PlaySfx2D (info));
	}

	[Fact]
	public void WithNoIdleTrackTheLowestPriorityBelowTheRequestIsStolen_ThenTheOneWithLeastTimeLeft ()
	{
		VoAudio.I.Initialize ();
		var tracks = new AudioSource [32];
		// All 32 tracks end up busy. Tracks 3 and 7 have priority 0, tracks 20 and up have
		// priority 5 with 1 s clips, and the rest have priority 1. Track 7 has a 5 s clip and
		// track 3 a 10 s one.
		for (int i = 0; i < 32; ++i)
			tracks [i] = VoAudio.I.PlaySfx2D (Clip (i >= 20 ? 1 : i == 7 ? 5 : 10), priority: i == 3 || i == 7 ? 0 : i >= 20 ? 5 : 1);

		// Priority 0 is the lowest below 2, and it is shared by tracks 3 and 7; track 7 has 5 s
		// left against 10 s, so it is stolen.
		Assert.Same (tracks [7], VoAudio.I.PlaySfx2D (Clip (1), priority: 2));
		// No track is below priority 0, so nothing can be stolen and the call gives null.
		Assert.Null (VoAudio.I.PlaySfx2D (Clip (1), priority: 0));
	}

	[Fact]
	public void SfxInfoPlayPlaysAOneShotWithItsVolumeAndAPitchInItsRange ()
	{
		var source = new GameObject ("Source", typeof (AudioSource)).GetComponent<AudioSource> ();
		var clip = Clip (1);
		var info = new SfxInfo { clips = new List<AudioClip> { clip }, volume = 0.5f, minPitch = 0.5f, maxPitch = 0.6f };
		info.Play (source, 0.5f);
		Assert.InRange (source.pitch, 0.5f, 0.6f);
		// The third argument sets the pitch exactly, and this one-shot's volume is the info's 0.5
		// times 1.
		info.Play (source, 1, 2);
		Assert.Equal (2, source.pitch);
		Assert.Equal (new [] { (clip, 0.25f), (clip, 0.5f) }, source.oneShots);
	}
}
