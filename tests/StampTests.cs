/*
 * Tests VoStampManager's floating text stamps. A stamp grows over growTime while rising moveDist,
 * fades over fadeTime, then is deactivated and reused by the next Stamp call. Given a world and a
 * UI camera, its position maps a world point through the world camera into the UI camera.
 */
using UnityEngine;
using Xunit;

public class StampTests : SceneTest
{
	[Fact]
	public void StampGrowsRisesFadesThenGoesBackToThePool ()
	{
		var info = new StampInfo { growTime = 0.25f, fadeTime = 0.5f, moveDist = 100 };
		VoStampManager.I.Stamp ("7", Color.red, new Vector3 (10, 20), info);
		var stamp = Object.FindObjectOfType<VoStamp> ();
		Assert.Equal ("7", stamp.text.text);

		Engine.Step (0.125f);
		Assert.Equal (0.75f, stamp.transform.localScale.x);
		// After 0.25 s the grow time is over: full scale, and raised by moveDist from y 20 to 120.
		Engine.Step (0.125f);
		Assert.Equal (new Vector3 (10, 120), stamp.transform.position);
		Assert.Equal (Vector3.one, stamp.transform.localScale);
		// 0.25 s into the 0.5 s fade, alpha is half of red's 1.
		Engine.Step (0.25f);
		Assert.Equal (new Color (1, 0, 0, 0.5f), stamp.text.color);
		Engine.Step (0.25f);
		Assert.Equal (0, stamp.text.color.a);
		Assert.True (stamp.isAlive);
		// The stamp is still alive once it is fully faded, and only the next step returns it to
		// the pool, inactive.
		Engine.Step (0.25f);
		Assert.False (stamp.isAlive);
		Assert.False (stamp.gameObject.activeSelf);

		VoStampManager.I.Stamp ("8", Color.red, Vector3.zero, info);
		// The pooled object is reused rather than a new one being made.
		Assert.Same (stamp, Object.FindObjectOfType<VoStamp> ());
		Assert.Equal ("8", stamp.text.text);
	}

	[Fact]
	public void WorldPointGoesThroughTheWorldCameraToTheUiCamera ()
	{
		var world = new GameObject ("World", typeof (Camera)).GetComponent<Camera> ();
		var ui = new GameObject ("UI", typeof (Camera)).GetComponent<Camera> ();
		ui.transform.position = new Vector3 (100, 0, -10);
		ui.orthographicSize = 540;
		// With a growTime of 0 the stamp is already at full size when its position is read.
		VoStampManager.I.Stamp ("1", Color.white, new Vector3 (1, 2), new StampInfo { growTime = 0 }, world, ui);

		// The world camera shows (1, 2) 108 and 216 pixels off the screen's centre, one pixel a unit
		// for the UI camera, and the stamp stands one unit in front of it.
		Assert.Equal (new Vector3 (208, 216, -9), Object.FindObjectOfType<VoStamp> ().transform.position);
	}
}
