using UnityEngine;
using Xunit;

public class ErrorScreenTests : SceneTest
{
	[Fact]
	public void FirstErrorIsShownWithItsStack_LaterOnesAreIgnored_TheButtonCopiesTheStack ()
	{
		ErrorViewer.I.Setup ();
		// CameraAspect throws on an object without a Camera; the engine logs that as an exception.
		new GameObject ("No camera", typeof (CameraAspect));
		Debug.LogError ("later");
		Frames ();

		Assert.Equal (3, GUI.drawn.Count);
		Assert.Equal ("TextArea: NullReferenceException: Object reference not set to an instance of an object.", GUI.drawn [0]);
		Assert.Contains ("CameraAspect.UpdateCamera", GUI.drawn [1]);
		Assert.DoesNotContain ("later", GUI.drawn [1]);
		Assert.Equal ("Button: Copy to Clipboard", GUI.drawn [2]);

		// The button is the bottom twentieth of the screen.
		Input.mousePosition = new Vector3 (10, 10);
		Input.SetMouseButton (false);
		Frames ();
		Assert.Equal (GUI.drawn [1].Substring ("TextArea: ".Length), GUIUtility.systemCopyBuffer);
	}
}
