// Stand-in for the Unity engine: objects, components, messages and the frame loop that the host steps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name;
		public virtual string name { get { return _name; } set { _name = value; } }

		static bool IsNull (Object o)
		{
			return ReferenceEquals (o, null) || o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			return IsNull (a) ? IsNull (b) : !IsNull (b) && ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return !IsNull (o);
		}

		public override bool Equals (object other)
		{
			return other is Object o ? this == o : other == null && this == null;
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		/// <summary>
		/// Destroys at once: OnDisable (when it was enabled), then OnDestroy, and the object then
		/// compares equal to null.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (obj is GameObject go) {
				foreach (var c in go.components.ToArray ())
					Destroy (c);
				go.destroyed = true;
				Engine.objects.Remove (go);
			} else if (obj is Component c && !c.destroyed) {
				if (c is MonoBehaviour b) {
					if (b.isActiveAndEnabled)
						b.Send ("OnDisable");
					b.Send ("OnDestroy");
					b.routines.Clear ();
					Engine.behaviours.Remove (b);
				}
				c.destroyed = true;
				c.gameObject.components.Remove (c);
			}
		}

		/// <summary>
		/// There are no scene loads here, so everything stays until it is destroyed.
		/// </summary>
		public static void DontDestroyOnLoad (Object target)
		{
		}

		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return Engine.objects.Where (go => go.activeSelf).SelectMany (go => go.components).OfType<T> ().ToArray ();
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return FindObjectsOfType<T> ().FirstOrDefault ();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public string tag = "Untagged";

		public GameObject (string name, params Type [] components)
		{
			this.name = name;
			Engine.objects.Add (this);
			transform = AddComponent<Transform> ();
			foreach (var type in components)
				AddComponent (type);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		/// <summary>
		/// Adds the [RequireComponent] types first. On an active object a behaviour gets Awake,
		/// then OnEnable.
		/// </summary>
		public Component AddComponent (Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (GetComponent (require.type) == null)
					AddComponent (require.type);

			var c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour b) {
				Engine.behaviours.Add (b);
				if (activeSelf) {
					b.Send ("Awake");
					if (b.enabled)
						b.Send ("OnEnable");
				}
			}
			return c;
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault (type.IsInstanceOfType);
		}

		public T GetComponent<T> ()
		{
			return (T)(object)GetComponent (typeof (T));
		}

		public void SetActive (bool value)
		{
			if (value == activeSelf)
				return;
			activeSelf = value;
			foreach (var b in components.OfType<MonoBehaviour> ().ToArray ()) {
				if (!value)
					b.routines.Clear ();
				if (b.enabled)
					b.Send (value ? "OnEnable" : "OnDisable");
			}
		}

		public void SendMessage (string methodName)
		{
			foreach (var b in components.OfType<MonoBehaviour> ().ToArray ())
				b.Send (methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Component GetComponent (Type type)
		{
			return gameObject.GetComponent (type);
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		public Transform parent { get; private set; }

		public void SetParent (Transform parent)
		{
			this.parent = parent;
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled {
			get { return _enabled; }
			set {
				if (value == _enabled)
					return;
				_enabled = value;
				if (gameObject.activeSelf && this is MonoBehaviour b)
					b.Send (value ? "OnEnable" : "OnDisable");
			}
		}

		public bool isActiveAndEnabled { get { return enabled && gameObject.activeSelf; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<IEnumerator> routines = new List<IEnumerator> ();

		/// <summary>
		/// Runs the routine to its first yield now; each later frame moves it on one step.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			if (Engine.Run (routine.MoveNext))
				routines.Add (routine);
		}

		/// <summary>
		/// Calls the named method of the class or of a base class, private or public. An exception
		/// from it is logged, as Unity does.
		/// </summary>
		internal void Send (string message)
		{
			for (var t = GetType (); t != typeof (MonoBehaviour); t = t.BaseType) {
				var method = t.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null) {
					Engine.Run (() => { method.Invoke (this, null); return true; });
					return;
				}
			}
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T> () where T : ScriptableObject
		{
			return (T)Activator.CreateInstance (typeof (T), true);
		}
	}

	/// <summary>
	/// The host's handle on the stand-in: one frame step, and clearing the scene between runs.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();

		/// <summary>
		/// Update on each active and enabled behaviour in the order they were made, one step of each
		/// coroutine, the audio clock, then OnGUI once per input event and once more to draw.
		/// </summary>
		public static void Step (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Broadcast ("Update");
			foreach (var b in behaviours.ToArray ())
				foreach (var routine in b.routines.ToArray ())
					if (b.routines.Contains (routine) && !Run (routine.MoveNext))
						b.routines.Remove (routine);
			foreach (var source in Object.FindObjectsOfType<AudioSource> ())
				source.Advance (deltaTime);
			foreach (var e in Input.events.ToArray ())
				OnGUI (e);
			GUI.drawn.Clear ();
			OnGUI (new Event { type = EventType.Repaint });
			Input.EndFrame ();
		}

		static void OnGUI (Event e)
		{
			Event.current = e;
			Broadcast ("OnGUI");
			Event.current = null;
		}

		/// <summary>
		/// Sends the message to each active and enabled behaviour, in the order they were made.
		/// </summary>
		internal static void Broadcast (string message)
		{
			foreach (var b in behaviours.ToArray ())
				if (!b.destroyed && b.isActiveAndEnabled)
					b.Send (message);
		}

		/// <summary>
		/// Runs a step of script code; an exception out of it is logged as LogType.Exception with its
		/// stack, and the step counts as finished.
		/// </summary>
		internal static bool Run (Func<bool> step)
		{
			try {
				return step ();
			} catch (Exception e) {
				Debug.LogException (e is TargetInvocationException ? e.InnerException : e);
				return false;
			}
		}

		/// <summary>
		/// Destroys every object, so the singletons are made again on their next use, and resets the
		/// clock and the input.
		/// </summary>
		public static void ClearScene ()
		{
			foreach (var go in objects.ToArray ())
				Object.Destroy (go);
			Time.time = Time.deltaTime = 0;
			Input.EndFrame ();
			Input.touches.Clear ();
			GUI.drawn.Clear ();
		}
	}
}
