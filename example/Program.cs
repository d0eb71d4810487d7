// The host's part: builds the scene a game with this toolkit would have, then plays one frame of 1/60 s
// per input line read on stdin, and prints what the scene produced in that frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Velsazo;

// Forces the invariant culture so parsing and printed numbers use a dot on any machine, then makes
// a tagged main camera, a focused text field and the toolkit singletons. Each stdin line then
// changes the stubbed Screen or Input state, or builds a mesh from an outline, and steps the
// engine by some 1/60 s frames. After each frame it prints taps, holds, flicks, slide state
// changes, text changes and GUI output, the last three only when they differ from what it printed
// before.
CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

var camera = new GameObject ("Main Camera", typeof (Camera), typeof (CameraAspect));
camera.tag = "MainCamera";
var aspect = camera.GetComponent<CameraAspect> ();

var field = new GameObject ("Field", typeof (KeyboardInput)).GetComponent<KeyboardInput> ();
field.onConfirm = () => Console.WriteLine ("confirmed: " + field.inputText);
field.GetFocus ();

var input = VoInput.I;
var stamps = VoStampManager.I;
VoAudio.I.Initialize ();
var sfx = new SfxInfo { clips = new List<AudioClip> { AudioClip.Create ("blip", 11025, 1, 44100, false) }, minPitch = 0.8f, maxPitch = 1.2f };
ErrorViewer.I.Setup ();

Console.WriteLine ("testSetting: " + SettingsManager.I.Tweaks.testSetting);

// Holds the last state printed for each touch ID, so a slide is reported when it starts or changes
// state, not on every frame it lasts.
var slideStates = new Dictionary<int, SlideState> ();
string lastText = field.inputText, lastDrawn = "";
string line;
while ((line = Console.ReadLine ()) != null) {
	var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	// Every line plays one frame, even a blank or unknown one, unless wait sets more.
	int frames = 1;
	try {
		switch (words.FirstOrDefault ()) {
		case "screen":
			Screen.width = int.Parse (words [1]);
			Screen.height = int.Parse (words [2]);
			// The enabled setter only sends messages when the value changes, so turning it off and
			// on again sends CameraAspect OnDisable and then OnEnable after the size change.
			aspect.enabled = false;
			aspect.enabled = true;
			Console.WriteLine ("camera rect: " + aspect.cam.rect);
			break;
		case "mouse":
			Input.mousePosition = new Vector3 (float.Parse (words [1]), float.Parse (words [2]));
			// A fourth word sets the button: down presses it, and any other word releases it.
			if (words.Length > 3)
				Input.SetMouseButton (words [3] == "down");
			break;
		case "touch":
			var touch = new Touch { fingerId = int.Parse (words [1]), phase = Enum.Parse<TouchPhase> (words [2], true), position = new Vector2 (float.Parse (words [3]), float.Parse (words [4])) };
			// One entry per finger: a later line for the same fingerId replaces the earlier touch.
			Input.touches.RemoveAll (t => t.fingerId == touch.fingerId);
			Input.touches.Add (touch);
			break;
		case "key":
			Input.PressKey (Enum.Parse<KeyCode> (words [1]));
			break;
		case "type":
			// Takes the raw text after "type " so that runs of spaces survive, which splitting
			// into words would drop.
			Input.Type (line.Substring (line.IndexOf ("type") + 5));
			break;
		case "outline":
			var outline = new List<Vector2> ();
			// Reads x y pairs, and an odd last word is ignored.
			for (int i = 1; i + 1 < words.Length; i += 2)
				outline.Add (new Vector2 (float.Parse (words [i]), float.Parse (words [i + 1])));
			var mesh = MeshGenerator.CreateGenerator (new GameObject ("Outline"), outline, new Material ()).meshFilter.sharedMesh;
			Console.WriteLine (mesh == null ? "no mesh" : "vertices: " + string.Join (" ", mesh.vertices) + "\ntriangles: " + string.Join (" ", mesh.triangles));
			break;
		case "wait":
			// Converts seconds to frames at 60 per second: wait 0.5 gives 30 frames, and wait 0
			// gives none.
			frames = (int)Math.Round (float.Parse (words [1]) * 60);
			break;
		}
	} catch (Exception e) {
		// A line the host can't read is logged as an exception, which ErrorViewer shows.
		Debug.LogException (e);
	}

	for (int frame = 0; frame < frames; ++frame) {
		Engine.Step (1f / 60f);

		foreach (var tap in input.GetTapsAnyLayer ()) {
			Console.WriteLine ($"tap at {tap.pos} count {tap.count}");
			stamps.Stamp (tap.count.ToString (), Color.white, VoInput.WorldPos (tap.pos), new StampInfo ());
			Console.WriteLine ("stamps: " + string.Join (", ", UnityEngine.Object.FindObjectsOfType<VoStamp> ().Select (s => s.text.text)));
			var source = VoAudio.I.PlaySfx2D (sfx);
			Console.WriteLine (source == null ? "sound: no free track" : $"sound: pitch {source.pitch:0.00}");
			field.GetFocus ();
		}
		foreach (var hold in input.GetHoldsAnyLayer ())
			Console.WriteLine ($"hold first {hold.firstHold} time {hold.lifetime:0.00}");
		foreach (var flick in input.GetFlicksAnyLayer ())
			Console.WriteLine ($"flick {flick.dir}");
		foreach (var slide in input.GetSlidesAnyLayer ()) {
			if (!slideStates.TryGetValue (slide.touchID, out var state) || state != slide.state)
				Console.WriteLine ($"slide {slide.touchID} {slide.state} at {slide.curPos}");
			slideStates [slide.touchID] = slide.state;
		}
		if (field.inputText != lastText)
			Console.WriteLine ("text: " + (lastText = field.inputText));
		// GUI.drawn holds only this frame's repaint pass, because Step clears it before drawing.
		var drawn = string.Join ("\n", GUI.drawn);
		if (drawn != lastDrawn)
			Console.WriteLine ("screen:\n" + (lastDrawn = drawn));
	}
}
