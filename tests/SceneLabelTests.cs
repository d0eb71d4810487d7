/*
 * Tests the editor scene-view drawing. TextGizmo.DrawText queues a label that shows in
 * Handles.labels for a single repaint. VoInput draws a wire box and a layer label for a live
 * touch.
 */
using UnityEditor;
using UnityEngine;
using Velsazo;
using Xunit;

public class SceneLabelTests : SceneTest
{
	[Fact]
	public void DrawTextShowsALabelOnTheNextRepaint_ThenItIsCleared ()
	{
		TextGizmo.DrawText ("hello", new Vector3 (1, 2, 3));
		SceneView.RepaintAll ();
		Assert.Equal (new [] { (new Vector3 (1, 2, 3), "hello") }, Handles.labels);

		SceneView.RepaintAll ();
		Assert.Empty (Handles.labels);
	}

	[Fact]
	public void VoInputDrawsABoxAndALayerLabelForEachLiveGesture ()
	{
		// Reading VoInput.I creates the input object, so the next frame picks up the mouse press.
		_ = VoInput.I;
		Input.mousePosition = new Vector3 (200, 100);
		Input.SetMouseButton (true);
		Frames ();
		SceneView.RepaintAll ();
		SceneView.RepaintAll ();

		// The box and label sit at (100, 50), half the mouse position (200, 100).
		Assert.Equal (new [] { (new Vector3 (100, 50), new Vector3 (100, 100, 0)) }, Gizmos.wireCubes);
		Assert.Equal (new [] { (new Vector3 (100, 50), "-1000") }, Handles.labels);
	}
}
