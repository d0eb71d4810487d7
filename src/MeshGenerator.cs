/*
 * Builds a filled mesh from a 2D outline. Generate hands the outline to VoHelp2D.ShapeToMesh,
 * packs the returned arrays into a new Mesh, optionally fills vertex colors with one color, and
 * assigns it along with the material. An outline of fewer than three points clears the mesh
 * instead. Awake caches the filter and renderer that Generate writes to, and CreateGenerator
 * reuses or adds the component and builds at once.
 */
using System;
using Velsazo;
using UnityEngine;
using System.Collections.Generic;

[RequireComponent (typeof (MeshFilter))]
[RequireComponent (typeof (MeshRenderer))]
[DisallowMultipleComponent]
[ExecuteInEditMode]
public class MeshGenerator : MonoBehaviour
{
	public List<Vector2> outline;
	public Material material;
	public bool generateOnAwake = true;
	public bool colorVertexes = false;
	[ColorUsage (true, true), ShowIfBool ("colorVertexes")]
	public Color color;

	// Built components
	public MeshFilter meshFilter { get; private set; }
	public MeshRenderer meshRenderer { get; private set; }
	/// <summary>
	/// A null list or fewer than three points cannot form a triangle.
	/// </summary>
	public bool isOutlineValid { get {
		return !(outline == null || outline.Count < 3); }}

	private RenderOrder _renderOrder;
	/// <summary>
	/// Finds or adds a RenderOrder on first access, then caches it.
	/// </summary>
	public RenderOrder renderOrder {
		get {
			if (_renderOrder == null) {
				_renderOrder = GetComponent<RenderOrder> ();
				if (_renderOrder == null) {
					_renderOrder = gameObject.AddComponent<RenderOrder> ();
				}
			}

			return _renderOrder;
		}
	}

	void Awake ()
	{
		meshFilter = GetComponent<MeshFilter> ();
		meshRenderer = GetComponent<MeshRenderer> ();
		if (generateOnAwake && isOutlineValid) {
			Generate ();
		}
	}

	[ContextMenu ("Force Regenerate")]
	public bool Generate ()
	{
		if (!isOutlineValid) {
			Debug.LogWarning ("Trying to build outline on " + name + ", but it has less than three points", this);
			// Clearing the mesh keeps earlier geometry from staying on screen.
			meshFilter.sharedMesh = null;
			return false;
		} else {
			Vector3 [] v, n; int [] t; Vector2 [] u;
			VoHelp2D.ShapeToMesh (outline, out v, out n, out t, out u);
			var m = new Mesh ();
			m.vertices = v;
			m.normals = n;
			m.triangles = t;
			m.uv = u;
			if (colorVertexes) {
				// Every vertex gets the same color, giving a flat tint.
				Color [] c = new Color [v.Length];
				for (int i = 0; i < v.Length; ++i) {
					c [i] = color;
				}
				m.colors = c;

			}
			m.RecalculateBounds ();
			meshFilter.sharedMesh = m;
			meshRenderer.sharedMaterial = material;
			return true;
		}
	}

	public static MeshGenerator CreateGenerator (GameObject gameObject,
						List<Vector2> path, Material material)
	{
		var gen = gameObject.GetComponent<MeshGenerator> ();
		if (gen == null) {
			gen = gameObject.AddComponent<MeshGenerator> ();
		}
		gen.outline = path;
		gen.material = material;
		// The bool result of Generate is dropped, so a short path only logs a warning.
		gen.Generate ();
		return gen;
	}

}
