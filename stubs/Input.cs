// Stand-in for the Unity engine: input fed by the host each frame, time, screen, application and logging.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None, Backspace, Return, Escape, UpArrow, DownArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum EventType { MouseDown, MouseUp, KeyDown, Repaint }
	public enum LogType { Error, Assert, Warning, Log, Exception }
	public enum RuntimePlatform { LinuxEditor, IPhonePlayer, Android }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public class Event
	{
		public EventType type;
		public KeyCode keyCode;
		public char character;
		public Vector2 mousePosition;
		public bool isKey { get { return type == EventType.KeyDown; } }
		public static Event current { get; internal set; }
	}

	/// <summary>
	/// The host sets this frame's input before Engine.Step. Touches stay down from frame to frame:
	/// after a frame an ended touch is gone and the others are Stationary.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static readonly List<Touch> touches = new List<Touch> ();
		internal static readonly List<Event> events = new List<Event> ();
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		static bool mouseDown, mouseUp;

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches [index]; }
		/// <summary>
		/// Only button 0 ever reports a press or release in this stub, while Unity also reports
		/// buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }

		/// <summary>
		/// Button 0 goes down or up at mousePosition; OnGUI sees it in GUI coordinates, y from the top.
		/// </summary>
		public static void SetMouseButton (bool down)
		{
			if (down)
				mouseDown = true;
			else
				mouseUp = true;
			events.Add (new Event { type = down ? EventType.MouseDown : EventType.MouseUp, mousePosition = new Vector2 (mousePosition.x, Screen.height - mousePosition.y) });
		}

		public static void PressKey (KeyCode key)
		{
			keysDown.Add (key);
			events.Add (new Event { type = EventType.KeyDown, keyCode = key });
		}

		public static void Type (string characters)
		{
			foreach (var c in characters)
				events.Add (new Event { type = EventType.KeyDown, character = c });
		}

		internal static void EndFrame ()
		{
			mouseDown = mouseUp = false;
			keysDown.Clear ();
			events.Clear ();
			touches.RemoveAll (t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touches.Count; ++i)
				touches [i] = new Touch { fingerId = touches [i].fingerId, position = touches [i].position, phase = TouchPhase.Stationary };
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed, settable fields here, whereas Unity reports the real screen size
		/// through read-only properties.
		/// </summary>
		public static int width = 1920;
		public static int height = 1080;
	}

	/// <summary>
	/// Stands for a device with a touch keyboard when the host sets isSupported.
	/// </summary>
	public static class TouchScreenKeyboard
	{
		public static bool isSupported;
	}

	public static class Application
	{
		public delegate void LogCallback (string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;

		/// <summary>
		/// These give fixed answers in this stub, unlike Unity, where they follow the platform that
		/// is actually running.
		/// </summary>
		public static bool isEditor { get { return true; } }
		public static bool isMobilePlatform { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxEditor; } }

		internal static void Log (string condition, string stackTrace, LogType type)
		{
			Console.WriteLine (type + ": " + condition);
			logMessageReceived?.Invoke (condition, stackTrace, type);
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Application.Log (message + "", Environment.StackTrace, LogType.Log); }
		/// <summary>
		/// The context object is ignored here, while Unity uses it to point at that object in the
		/// Editor.
		/// </summary>
		public static void LogWarning (object message, Object context = null) { Application.Log (message + "", Environment.StackTrace, LogType.Warning); }
		public static void LogError (object message) { Application.Log (message + "", Environment.StackTrace, LogType.Error); }
		public static void LogException (Exception exception) { Application.Log (exception.GetType ().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception); }
	}
}
