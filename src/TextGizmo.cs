using System.Collections.Generic;
using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class TextGizmo
{
	public class TextData
	{
		public string text;
		public int size;
		public Vector3 position;
		public Color color;
	}

	public static List<TextData> data;

	public static void DrawText (string text, Vector3 position, int size = 16)
	{
#if UNITY_EDITOR
		if (data == null) {
			data = new List<TextData> ();
			SceneView.duringSceneGui += (sceneView) => {
				if (TextGizmo.data != null) {
					foreach (var t in TextGizmo.data) {
						Handles.Label (t.position, t.text, new GUIStyle () {
							fontSize = t.size,
							richText = true,
							normal = new GUIStyleState () {
								textColor = t.color
							}
						});
					}
					TextGizmo.data.Clear ();
				}
			};
		}
		data.Add (new TextData () {
			text = text,
			position = position,
			size = size,
			color = Color.white
		});
#endif
	}
}
