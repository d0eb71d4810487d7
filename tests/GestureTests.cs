/*
 * Drives VoInput with the engine's simulated mouse, touches and keys, stepping frames at 60 a
 * second. It checks the gestures VoInput reports: taps with a repeat count, holds, flicks and
 * per-finger slides on layers, plus the arrow-key test touch, canvas blocking and the screen/world
 * conversions. Mouse and Finger set the input state and then run one frame so that VoInput reads
 * it.
 */
using UnityEngine;
using UnityEngine.UI;
using Velsazo;
using Xunit;

public class GestureTests : SceneTest
{
	readonly VoInput input;

	public GestureTests ()
	{
		input = VoInput.I;
	}

	/// <summary>
	/// A null down leaves the button as it was, so a call without it continues a drag or hold.
	/// </summary>
	static void Mouse (float x, float y, bool? down = null)
	{
		Input.mousePosition = new Vector3 (x, y);
		if (down.HasValue)
			Input.SetMouseButton (down.Value);
		Frames ();
	}

	static void Finger (int id, TouchPhase phase, float x, float y)
	{
		// Replacing by fingerId keeps one touch per finger, so each call moves that finger to its
		// new phase and position.
		Input.touches.RemoveAll (t => t.fingerId == id);
		Input.touches.Add (new Touch { fingerId = id, phase = phase, position = new Vector2 (x, y) });
		Frames ();
	}

	[Fact]
	public void MouseClickIsATap_ASecondOneSoonAfterCountsTwo ()
	{
		Mouse (100, 100, true);
		Mouse (100, 100, false);
		var tap = input.GetSingleTap ();
		Assert.Equal (new Vector2 (100, 100), tap.pos);
		Assert.Equal (1, tap.count);

		Mouse (105, 100, true);
		Mouse (105, 100, false);
		Assert.Equal (2, input.GetSingleTap ().count);

		// After 30 frames, half a second, the next click is no longer counted as a repeat.
		Frames (30);
		Mouse (105, 100, true);
		Mouse (105, 100, false);
		Assert.Equal (1, input.GetSingleTap ().count);
	}

	[Fact]
	public void FingerHeldStillGivesHolds_FirstHoldOnlyUntilItMoves ()
	{
		Finger (0, TouchPhase.Began, 500, 500);
		// 15 frames, a quarter second, must outlast VoInput.HoldTime for a hold to be reported.
		Frames (15);
		var hold = input.GetSingleHold ();
		Assert.True (hold.firstHold);
		Assert.True (hold.lifetime > VoInput.HoldTime);
		Assert.Equal (new Vector2 (500, 500), hold.pos);

		Finger (0, TouchPhase.Moved, 600, 500);
		// Moving cancels the hold for that frame; holding still again gives holds, but they are no
		// longer the first hold.
		Assert.Null (input.GetSingleHold ());
		Frames (15);
		Assert.False (input.GetSingleHold ().firstHold);
	}

	[Fact]
	public void FastSwipeIsAFlickInItsDirection ()
	{
		Mouse (100, 500, true);
		// A 500-pixel jump in one frame while the button is still down is a flick, so onRelease is
		// false.
		Mouse (600, 500);
		var flick = input.GetSingleFlick ();
		Assert.Equal (new Vector2 (1, 0), flick.dir);
		Assert.False (flick.onRelease);
	}

	[Fact]
	public void FingerSlideGoesNewHeldReleased ()
	{
		Finger (2, TouchPhase.Began, 300, 300);
		Assert.Equal (SlideState.NEW, input.GetSlide (2).state);
		Assert.True (input.TouchExists (2));
		Finger (2, TouchPhase.Moved, 320, 300);
		Assert.Equal (SlideState.HELD, input.GetSlide (2).state);
		Assert.Equal (new Vector2 (320, 300), input.GetTouch (2).position);
		Finger (2, TouchPhase.Ended, 340, 300);
		Assert.Equal (SlideState.RELEASED, input.GetSlide (2).state);
		// The frame after Ended removes both the touch and its slide.
		Frames ();
		Assert.False (input.TouchExists (2));
		Assert.Null (input.GetSlide (2));
	}

	[Fact]
	public void SetLayerMovesEveryInputOfTheTouch_HoldsToo_AndConsumeHidesThem ()
	{
		Finger (4, TouchPhase.Began, 500, 500);
		Frames (15);
		var hold = input.GetSingleHold ();
		var slide = input.GetSlide (4);

		// The hold belongs to the same touch, so it moves to layer 3 with the slide and the
		// default layer is left empty.
		input.SetLayer (slide, 3);
		Assert.Same (slide, input.GetSingleSlide (3));
		Assert.Same (hold, input.GetSingleHold (3));
		Assert.Empty (input.GetHolds ());

		// Consume hides the slide and its hold at once, and the next frame drops it from every
		// layer.
		input.Consume (slide);
		Assert.Null (input.GetSingleHold (3));
		Assert.Null (input.GetSlide (4));
		Frames ();
		Assert.Empty (input.GetSlidesAnyLayer ());
	}

	[Fact]
	public void DownArrowKeepsATestTouch_TouchArrayCountsByLayer_UpArrowEndsIt ()
	{
		Mouse (100, 100, true);
		// Down arrow keeps mouse touch -1 alive after release, so the next press becomes a second
		// touch, -2.
		Input.PressKey (KeyCode.DownArrow);
		Mouse (100, 100);
		Mouse (100, 100, false);
		Mouse (500, 500, true);

		Assert.Equal (2, new TouchArray (input.slides).Count ());
		var second = new TouchArray (input.slides).GetByTouchID<Slide> (-2);
		input.SetLayer (second, 1);
		// A TouchArray built without a layer sees only default-layer slides, so after -2 moves to
		// layer 1 only -1 remains.
		var onDefault = new TouchArray (input.slides);
		Assert.Equal (1, onDefault.Count ());
		Assert.Equal (-1, onDefault.Get<Slide> (0).touchID);
		Assert.Null (onDefault.GetByTouchID<Slide> (-2));
		Assert.Same (second, new TouchArray (input.slides, 1).Get (0));

		// Up arrow ends the kept touch -1, which is then reported as a tap.
		Input.PressKey (KeyCode.UpArrow);
		Mouse (500, 500);
		Assert.Equal (-1, input.GetSingleTap ().touchID);
	}

	[Fact]
	public void CanvasBlocksOnlyTheTouchesThatStartOverIt ()
	{
		var canvas = new GameObject ("Canvas", typeof (VoCanvas), typeof (GraphicRaycaster));
		// The raycaster hits inside (0, 0, 200, 200), so the finger starting at (100, 100) gets no
		// slide.
		canvas.GetComponent<GraphicRaycaster> ().screenRect = new Rect (0, 0, 200, 200);
		Finger (1, TouchPhase.Began, 100, 100);
		Assert.Null (input.GetSlide (1));

		Mouse (500, 500, true);
		Input.PressKey (KeyCode.DownArrow);
		Mouse (500, 500);
		Mouse (500, 500, false);
		// A press over the canvas makes no touch, but the kept one still ticks and Up arrow ends it.
		Input.PressKey (KeyCode.UpArrow);
		Mouse (100, 100, true);
		Assert.Equal (SlideState.HELD, Assert.Single (input.GetSlides ()).state);
		Assert.Equal (-1, input.GetSingleTap ().touchID);
	}

	[Fact]
	public void ScreenAndWorldConversionsGoThroughTheMainCamera ()
	{
		var cam = new GameObject ("Main Camera", typeof (Camera));
		cam.tag = "MainCamera";
		// Size 270 puts 540 units over 1080 pixels, 2 pixels a unit, with (0, 0) at the centre
		// (960, 540). So (1, 2) maps to (962, 544), the reverse gives (1, 2), and 6 pixels scale
		// to 3 units.
		cam.GetComponent<Camera> ().orthographicSize = 270;

		Assert.Equal (new Vector3 (962, 544, 0), VoInput.ScreenPos (new Vector3 (1, 2)));
		Assert.Equal (new Vector3 (1, 2, 1), VoInput.WorldPos (new Vector3 (962, 544)));
		Assert.Equal (new Vector3 (3, 0, 0), VoInput.WorldScale (new Vector3 (6, 0)));
	}
}
