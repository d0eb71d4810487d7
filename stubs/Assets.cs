// Stand-in for the Unity engine: cameras, meshes, renderers, assets, Resources, audio, gizmos and attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox, SolidColor, Depth, Nothing }

	/// <summary>
	/// An orthographic camera looking along +z from its transform position, with no rotation.
	/// </summary>
	public class Camera : Behaviour
	{
		public Rect rect = new Rect (0, 0, 1, 1);
		public float depth;
		public CameraClearFlags clearFlags;
		public Color backgroundColor;
		public int cullingMask = -1;
		public float orthographicSize = 5;

		/// <summary>
		/// The first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get { return Object.FindObjectsOfType<Camera> ().FirstOrDefault (c => c.enabled && c.gameObject.tag == "MainCamera"); }
		}

		float pixelsPerUnit { get { return rect.height * Screen.height / (2 * orthographicSize); } }
		Vector2 pixelCenter { get { return new Vector2 ((rect.x + rect.width / 2) * Screen.width, (rect.y + rect.height / 2) * Screen.height); } }

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			var d = position - transform.position;
			return new Vector3 (pixelCenter.x + d.x * pixelsPerUnit, pixelCenter.y + d.y * pixelsPerUnit, d.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return transform.position + new Vector3 ((position.x - pixelCenter.x) / pixelsPerUnit, (position.y - pixelCenter.y) / pixelsPerUnit, position.z);
		}
	}

	/// <summary>
	/// Its arrays go in and out as copies, as in Unity.
	/// </summary>
	public class Mesh : Object
	{
		Vector3 [] _vertices = { }, _normals = { };
		int [] _triangles = { };
		Vector2 [] _uv = { };
		Color [] _colors = { };

		static T [] Copy<T> (T [] array) { return (T [])array.Clone (); }

		public Vector3 [] vertices { get { return Copy (_vertices); } set { _vertices = Copy (value); } }
		public Vector3 [] normals { get { return Copy (_normals); } set { _normals = Copy (value); } }
		public int [] triangles { get { return Copy (_triangles); } set { _triangles = Copy (value); } }
		public Vector2 [] uv { get { return Copy (_uv); } set { _uv = Copy (value); } }
		public Color [] colors { get { return Copy (_colors); } set { _colors = Copy (value); } }

		public void Clear ()
		{
			_vertices = new Vector3 [0];
			_normals = new Vector3 [0];
			_triangles = new int [0];
			_uv = new Vector2 [0];
			_colors = new Color [0];
		}

		public void RecalculateBounds () { }
		public void MarkDynamic () { }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class MeshRenderer : Renderer { }
	public class Material : Object { }
	public class TextAsset : Object { }

	public static class SortingLayer
	{
		static readonly List<string> layers = new List<string> { "Default" };

		public static int NameToID (string name)
		{
			name = name ?? "Default";
			if (!layers.Contains (name))
				layers.Add (name);
			return layers.IndexOf (name);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Reads Resources/path.asset beside the program, a Unity text asset: m_Name names the object
		/// and each "field: value" line sets the public field of that name. Null when there is no file.
		/// </summary>
		public static T Load<T> (string path) where T : Object
		{
			var file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".asset");
			if (!File.Exists (file))
				return null;

			var asset = (T)Activator.CreateInstance (typeof (T), true);
			foreach (var line in File.ReadLines (file)) {
				var parts = line.Split (':', 2);
				var key = parts [0].Trim ();
				var value = parts.Length > 1 ? parts [1].Trim () : "";
				var field = typeof (T).GetField (key);
				if (key == "m_Name")
					asset.name = value;
				else if (field != null)
					field.SetValue (asset, field.FieldType == typeof (bool) ? value != "0" : Convert.ChangeType (value, field.FieldType, CultureInfo.InvariantCulture));
			}
			return asset;
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	/// <summary>
	/// Each frame a playing source's time moves on by deltaTime × pitch; it stops at the clip's end.
	/// One-shots are recorded in oneShots.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, panStereo, spatialBlend, time;
		public bool isPlaying { get; private set; }
		public readonly List<(AudioClip clip, float volumeScale)> oneShots = new List<(AudioClip, float)> ();

		public void Play ()
		{
			time = 0;
			isPlaying = clip != null;
		}

		public void PlayOneShot (AudioClip clip, float volumeScale = 1)
		{
			oneShots.Add ((clip, volumeScale));
		}

		internal void Advance (float deltaTime)
		{
			if (!isPlaying)
				return;
			time += deltaTime * pitch;
			if (time >= clip.length) {
				isPlaying = false;
				time = 0;
			}
		}
	}

	/// <summary>
	/// What is drawn is recorded in wireCubes; each Scene view repaint starts a new record.
	/// </summary>
	public static class Gizmos
	{
		public static Color color;
		public static readonly List<(Vector3 center, Vector3 size)> wireCubes = new List<(Vector3, Vector3)> ();

		public static void DrawWireCube (Vector3 center, Vector3 size)
		{
			wireCubes.Add ((center, size));
		}
	}

	public abstract class PropertyAttribute : Attribute { }

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent (Type type) { this.type = type; }
	}

	public class HeaderAttribute : PropertyAttribute
	{
		public HeaderAttribute (string header) { }
	}

	public class ColorUsageAttribute : PropertyAttribute
	{
		public ColorUsageAttribute (bool showAlpha, bool hdr) { }
	}

	public class ContextMenu : Attribute
	{
		public ContextMenu (string itemName) { }
	}

	public class HideInInspector : Attribute { }
	public class SerializeField : Attribute { }
	public class DisallowMultipleComponent : Attribute { }
	public class ExecuteInEditMode : Attribute { }
	public class ExecuteAlways : Attribute { }
}
