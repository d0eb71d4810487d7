using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

#if UNITY_2019_3_OR_NEWER
/*
 * Unity 2019.3 is the earliest version that I know for sure supports
 * the [ExecuteAlways] attribute, I know 2018.4 doesn't for example.
 * But this is not the right way to go about this, but was added as a quick fix
 * so that previous Unity versions gracefully compile
 */
[RequireComponent (typeof (MeshRenderer))]
[RequireComponent (typeof (MeshFilter))]
[ExecuteAlways]
public class VoSerializeMesh : VoMesh
{
	[Header ("Serializer")]
	public bool savedMesh = false;
	[HideInInspector]
	public Vector3 [] vertices;
	[HideInInspector]
	public int [] triangles;
	[HideInInspector]
	public Vector3 [] normals;
	[HideInInspector]
	public Color [] colors;
	[HideInInspector]
	public Vector2 [] uv;

	protected override void RebuildMesh ()
	{
		if (savedMesh == false)
			return;

		base.RebuildMesh ();
		mesh.MarkDynamic ();
		mesh.vertices = vertices;
		mesh.uv = uv;
		mesh.triangles = triangles;
		mesh.normals = normals;
		mesh.colors = colors;
		mesh.RecalculateBounds ();
		UseMesh (mesh);
		RebuildColors ();
	}

	[ContextMenu ("Save Mesh")]
	public void SaveMesh ()
	{
		var mesh = GetComponent<MeshFilter> ().sharedMesh;
		vertices = mesh.vertices;
		triangles = mesh.triangles;
		uv = mesh.uv;
		normals = mesh.normals;
		colors = mesh.colors;
		savedMesh = true;
	}

	[ContextMenu ("Clear Mesh")]
	public void ClearMesh ()
	{
		savedMesh = false;
		vertices = new Vector3 [] { };
		triangles = new int [] { };
		normals = new Vector3 [] { };
		colors = new Color [] { };
		uv = new Vector2 [] { };
	}
}
#else
[RequireComponent (typeof (MeshRenderer))]
[RequireComponent (typeof (MeshFilter))]
public class VoSerializeMesh : VoMesh
{
	[Header ("Serializer")]
	public bool savedMesh = false;
	[HideInInspector] public Vector3 [] vertices;
	[HideInInspector] public int [] triangles;
	[HideInInspector] public Vector3 [] normals;
	[HideInInspector] public Color [] colors;
	[HideInInspector] public Vector2 [] uv;

	protected override void RebuildMesh ()
	{
		if (savedMesh == false)
			return;

		base.RebuildMesh ();
		mesh.MarkDynamic ();
		mesh.vertices = vertices;
		mesh.uv = uv;
		mesh.triangles = triangles;
		mesh.normals = normals;
		mesh.colors = colors;
		mesh.RecalculateBounds ();
		UseMesh (mesh);
		RebuildColors ();
	}

	[ContextMenu ("Save Mesh")]
	public void SaveMesh ()
	{
		var mesh = GetComponent<MeshFilter> ().sharedMesh;
		vertices = mesh.vertices;
		triangles = mesh.triangles;
		uv = mesh.uv;
		normals = mesh.normals;
		colors = mesh.colors;
		savedMesh = true;
	}

	[ContextMenu ("Clear Mesh")]
	public void ClearMesh ()
	{
		savedMesh = false;
		vertices = new Vector3 [] {};
		triangles = new int [] {};
		normals = new Vector3 [] {};
		colors = new Color [] {};
		uv = new Vector2 [] {};
	}
}
#endif
