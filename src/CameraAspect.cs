using Velsazo;
using UnityEngine;



/*
 *	Attach this script to a camera that you would like to match the screen aspect ratio to.
 */
public class CameraAspect : MonoBehaviour
{
	public float aspectRatio = 16.0f / 9.0f;
	protected static Camera blackBarCam;

	private Camera _cam;
	public Camera cam {
		get {
			if (_cam == null) {
				_cam = GetComponent<Camera> ();
			}

			return _cam;
		}
	}

	private void OnEnable ()
	{
		UpdateCamera ();
	}

	void UpdateCamera ()
	{
		// Rounding to two decimals lets e.g. 1.7778 and 1.7777 count as equal.
		float screenAspectRatio = (float)Screen.width / Screen.height;
		// Ignore rounding errors causing the camera to be non-restroed when disabling window fitting
		if (VoHelp.Round (screenAspectRatio, 2) == VoHelp.Round (aspectRatio, 2)) {
			// We should be fullscreen, so set rect as such.
			cam.rect = new Rect (0, 0, 1, 1);

			// Could declutter the hierarchy by hiding any empty space cameras but crashes Unity a bit
			if (blackBarCam) {
				Destroy (blackBarCam.gameObject);
			}
			return;
		} else if (screenAspectRatio > aspectRatio) {
			// Our device is wider than target so we need to squeeze width
			float inset = 1f - aspectRatio / screenAspectRatio;
			// Target 16/9 on a 2.0 screen gives inset 0.111, so the viewport spans x 0.056 to
			// 0.944.
			cam.rect = new Rect (inset / 2f, 0f, 1.0f - inset, 1);
		} else {
			// Our device is narrower than target so we need to squeeze height
			float inset = 1f - screenAspectRatio / aspectRatio;
			cam.rect = new Rect (0f, inset / 2f, 1f, 1 - inset);
		}

		// Create a shared camera between all of our screen test scripts
		// Camera goes to the back of the render stack to render first
		if (blackBarCam == null) {
			blackBarCam = new GameObject ("BlackBars", typeof (Camera)).GetComponent<Camera> ();
			// Lowest depth draws first, leaving black only outside the fitted rect.
			blackBarCam.depth = float.MinValue;
			blackBarCam.clearFlags = CameraClearFlags.SolidColor;
			blackBarCam.backgroundColor = Color.black;
			// Culling mask of 0 has the camera render nothing.
			blackBarCam.cullingMask = 0;
			// Static and kept across scene loads, so all instances share one.
			DontDestroyOnLoad (blackBarCam.gameObject);
		}
	}
}
