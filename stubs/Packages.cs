// Stand-in for the Unity engine: the UI, event system, scene management, TextMeshPro and editor types that src/ calls.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
		public static EventSystem current { get; set; }
	}

	public class PointerEventData
	{
		public Vector2 position;
		public PointerEventData (EventSystem eventSystem) { }
	}

	public struct RaycastResult { }
}

namespace UnityEngine.UI
{
	public class Canvas : Behaviour { }

	/// <summary>
	/// Hits when the position lies in screenRect, which the host gives in place of the canvas's graphics.
	/// </summary>
	public class GraphicRaycaster : Behaviour
	{
		public Rect screenRect;

		public void Raycast (PointerEventData eventData, List<RaycastResult> resultAppendList)
		{
			if (screenRect.Contains (eventData.position))
				resultAppendList.Add (new RaycastResult ());
		}
	}
}

namespace TMPro
{
	public enum TextAlignmentOptions { Left, Center, Right }
	public class TMP_FontAsset : UnityEngine.Object { }

	public class TextMeshPro : Behaviour
	{
		public string text = "";
		public TMP_FontAsset font;
		public Material fontSharedMaterial;
		public float fontSize = 36;
		public Color color = Color.white;
		public int sortingOrder, sortingLayerID;
		public bool isOrthographic, enableWordWrapping = true;
		public TextAlignmentOptions alignment;
	}
}

#if UNITY_EDITOR
namespace UnityEditor
{
	public class SceneView
	{
		public static event Action<SceneView> duringSceneGui;

		/// <summary>
		/// Calls OnDrawGizmos on active behaviours, then raises duringSceneGui. Gizmos and Handles
		/// record this repaint only.
		/// </summary>
		public static void RepaintAll ()
		{
			Gizmos.wireCubes.Clear ();
			Handles.labels.Clear ();
			Engine.Broadcast ("OnDrawGizmos");
			duringSceneGui?.Invoke (new SceneView ());
		}
	}

	public static class Handles
	{
		public static readonly List<(Vector3 position, string text)> labels = new List<(Vector3, string)> ();

		public static void Label (Vector3 position, string text, GUIStyle style)
		{
			labels.Add ((position, text));
		}
	}
}
#endif
