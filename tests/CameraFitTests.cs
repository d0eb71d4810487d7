/*
 * Tests CameraAspect, which fits a camera's viewport to 16:9 on any screen. It adds one shared
 * camera named BlackBars, drawn beneath everything, that clears the unused margins to black and
 * renders no layers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CameraFitTests : SceneTest
{
	static Camera FitCamera (int width, int height)
	{
		Screen.width = width;
		Screen.height = height;
		return new GameObject ("Camera", typeof (Camera), typeof (CameraAspect)).GetComponent<Camera> ();
	}

	static Camera[] BlackBars { get { return Object.FindObjectsOfType<Camera> ().Where (c => c.name == "BlackBars").ToArray (); } }

	[Fact]
	public void WideScreenGetsBarsLeftAndRightFromOneSharedBlackBarsCamera ()
	{
		// At 2160 × 1080 a 16:9 view is 1920 wide, so its width is 1920 / 2160 = 0.8889 and x = (1
		// - 0.8889) / 2 = 0.0556 centres it. The second camera checks that the bars camera is
		// shared.
		var cam = FitCamera (2160, 1080);
		FitCamera (2160, 1080);

		Assert.Equal (0.0556f, cam.rect.x, 4);
		Assert.Equal (0.8889f, cam.rect.width, 4);
		Assert.Equal (0, cam.rect.y);
		Assert.Equal (1, cam.rect.height);
		var bars = Assert.Single (BlackBars);
		Assert.Equal (float.MinValue, bars.depth);
		Assert.Equal (CameraClearFlags.SolidColor, bars.clearFlags);
		Assert.Equal (Color.black, bars.backgroundColor);
		Assert.Equal (0, bars.cullingMask);
	}

	[Fact]
	public void TallScreenGetsBarsAboveAndBelow_AScreenMatchingToTwoDecimalsGetsTheFullRect ()
	{
		// At 1080 × 1920 a 16:9 view is 607.5 high, which is 0.3164 of 1920, and y = (1 - 0.3164)
		// / 2 = 0.3418.
		var cam = FitCamera (1080, 1920);
		Assert.Equal (0, cam.rect.x);
		Assert.Equal (1, cam.rect.width);
		Assert.Equal (0.3418f, cam.rect.y, 4);
		Assert.Equal (0.3164f, cam.rect.height, 4);

		// 1921 / 1080 is 1.7787, which rounds to 1.78 as 16:9 does.
		Screen.width = 1921;
		Screen.height = 1080;
		var aspect = cam.GetComponent<CameraAspect> ();
		// Disabling and re-enabling makes the component fit again for the new screen size, and the
		// bars camera is removed when no margins are needed.
		aspect.enabled = false;
		aspect.enabled = true;
		Assert.Equal (new Rect (0, 0, 1, 1), cam.rect);
		Assert.Empty (BlackBars);
	}
}
