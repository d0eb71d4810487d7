using System;
using UnityEngine;
#if UNITY_IOS
public class ErrorViewer : SingletonManager<ErrorViewer>
{
	bool errorOccurred = false;
	string output = "";
	string stack = "";

	public void Setup ()
	{
		Application.logMessageReceived += Log;
	}

	public override void OnDestroy ()
	{
		Application.logMessageReceived -= Log;
		base.OnDestroy ();
	}

	public void Log (string logString, string stackTrace, LogType type)
	{
		if (errorOccurred) {
			return;
		}
		if (type == LogType.Exception || type == LogType.Error || type == LogType.Assert) {
			output = logString.Split ('\n') [0];
			stack = output + "\n" + stackTrace;
			errorOccurred = true;
		}
	}

	void OnGUI ()
	{
		if (!errorOccurred) {
			return;
		}

		var labelStyle = new GUIStyle (GUI.skin.textField);
		labelStyle.normal.textColor = Color.red;
		labelStyle.hover.textColor = Color.red;
		labelStyle.focused.textColor = Color.red;
		labelStyle.active.textColor = Color.red;
		labelStyle.fontSize = 14;
		labelStyle.fontStyle = FontStyle.Bold;
		labelStyle.alignment = TextAnchor.LowerLeft;
		labelStyle.wordWrap = true;

		var stackStyle = new GUIStyle (GUI.skin.textField);
		stackStyle.fontSize = 12;

		GUI.TextArea (new Rect (0, 0, Screen.width, Screen.height * 0.25f), output, labelStyle);
		GUI.TextArea (new Rect (0, Screen.height * 0.25f, Screen.width, Screen.height * 0.7f), stack, stackStyle);
		if (GUI.Button (new Rect (0, Screen.height * 0.95f, Screen.width, Screen.height * 0.05f), "Copy to Clipboard")) {
			GUIUtility.systemCopyBuffer = stack;
		}
	}
}

#endif
