using UnityEngine;

/// <summary>
/// Base for components that build their own mesh. The mesh is rebuilt whenever the component is
/// enabled.
/// </summary>
public class VoMesh : MonoBehaviour
{
	public Mesh mesh;
	public Color color = Color.white;

	void OnEnable ()
	{
		RebuildMesh ();
	}

	protected virtual void RebuildMesh ()
	{
		if (mesh == null) {
			mesh = new Mesh ();
		}
		mesh.Clear ();
	}

	public void UseMesh (Mesh mesh)
	{
		GetComponent<MeshFilter> ().sharedMesh = mesh;
	}

	public void RebuildColors ()
	{
		var colors = mesh.colors;
		for (int i = 0; i < colors.Length; ++i) {
			colors [i] *= color;
		}
		mesh.colors = colors;
	}
}
