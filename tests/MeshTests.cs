/*
 * Tests MeshGenerator, which triangulates a 2D outline into a MeshFilter mesh and puts the given
 * material on the MeshRenderer. Also tests RenderOrder's sorting values and VoSerializeMesh's
 * saving and rebuilding of a generated mesh. Generate sets the colour options on a fresh
 * MeshGenerator before CreateGenerator, so the first mesh already uses them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MeshTests : SceneTest
{
	/// <summary>
	/// A 2 × 2 square, listed counterclockwise.
	/// </summary>
	static readonly List<Vector2> square = new List<Vector2> { new Vector2 (0, 0), new Vector2 (2, 0), new Vector2 (2, 2), new Vector2 (0, 2) };

	// A 4 × 4 square with a notch cut down from its top edge to (2, 1).
	static readonly List<Vector2> notched = new List<Vector2> { new Vector2 (0, 0), new Vector2 (4, 0), new Vector2 (4, 4), new Vector2 (2, 1), new Vector2 (0, 4) };

	static MeshGenerator Generate (List<Vector2> outline, bool colorVertexes = false)
	{
		var gen = new GameObject ("Shape", typeof (MeshGenerator)).GetComponent<MeshGenerator> ();
		gen.colorVertexes = colorVertexes;
		gen.color = Color.red;
		MeshGenerator.CreateGenerator (gen.gameObject, outline, new Material ());
		return gen;
	}

	[Fact]
	public void CreateGeneratorFillsTheOutlineIntoTheMeshFilterWithTheMaterial ()
	{
		var material = new Material ();
		var gen = MeshGenerator.CreateGenerator (new GameObject ("Shape"), square, material);
		var mesh = gen.GetComponent<MeshFilter> ().sharedMesh;

		// Vertices are the outline points in order with z = 0. The square needs two triangles, all
		// normals face -z, and the uv is the outline scaled into 0..1 over its bounds, so (2, 2)
		// becomes (1, 1).
		Assert.Equal (square.Select (p => (Vector3)p), mesh.vertices);
		Assert.Equal (6, mesh.triangles.Length);
		Assert.All (mesh.normals, n => Assert.Equal (Vector3.back, n));
		Assert.Equal (new [] { new Vector2 (0, 0), new Vector2 (1, 0), new Vector2 (1, 1), new Vector2 (0, 1) }, mesh.uv);
		Assert.Empty (mesh.colors);
		Assert.Same (material, gen.GetComponent<MeshRenderer> ().sharedMaterial);
		// renderOrder adds the RenderOrder component when it is first read, so it is absent before
		// and the same one after.
		Assert.Null (gen.GetComponent<RenderOrder> ());
		Assert.Same (gen.renderOrder, gen.GetComponent<RenderOrder> ());
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void ConcaveOutlineGetsClockwiseTrianglesThatFillItAndLeaveTheNotch (bool reversed)
	{
		// Both winding orders of the input must give clockwise triangles.
		var mesh = Generate (reversed ? Enumerable.Reverse (notched).ToList () : notched).meshFilter.sharedMesh;
		var v = mesh.vertices;
		var t = mesh.triangles;

		float area = 0;
		for (int i = 0; i < t.Length; i += 3) {
			Vector3 a = v [t [i]], b = v [t [i + 1]], c = v [t [i + 2]];
			// This is the z of (b - a) × (c - a); in a y-up plane it is negative for clockwise
			// triangles. Summing -cross / 2 gives the filled area: 16 for the square minus the
			// notch triangle (0, 4), (2, 1), (4, 4), whose base is 4 and height 3, so 16 - 6 = 10.
			float cross = (b.x - a.x) * (c.y - a.y) - (b.y - a.y) * (c.x - a.x);
			Assert.True (cross < 0, "clockwise");
			area -= cross / 2;
			var centre = (a + b + c) * (1f / 3);
			// The notch's edges run from (2, 1) to (0, 4) and (4, 4), along y = 1 + 1.5|x - 2|, so
			// a centroid below that line lies outside the notch.
			Assert.True (centre.y < 1 + 1.5f * Mathf.Abs (centre.x - 2), "outside the notch");
		}
		Assert.Equal (10, area, 4);
	}

	[Fact]
	public void ColorVertexesGivesEveryVertexTheColor ()
	{
		Assert.Equal (Enumerable.Repeat (Color.red, 4), Generate (square, true).meshFilter.sharedMesh.colors);
	}

	[Fact]
	public void FewerThanThreePointsWarnAndLeaveNoMesh ()
	{
		var gen = Generate (square);
		// Cutting the outline to two points and calling Generate again must fail.
		gen.outline = square.Take (2).ToList ();
		var logs = new List<LogType> ();
		Application.LogCallback log = (message, stack, type) => logs.Add (type);
		Application.logMessageReceived += log;
		bool generated = gen.Generate ();
		Application.logMessageReceived -= log;

		Assert.False (generated);
		Assert.Equal (new [] { LogType.Warning }, logs);
		// The mesh built earlier from the square is not kept after the failed call.
		Assert.Null (gen.meshFilter.sharedMesh);
	}

	[Fact]
	public void ResetReadsTheRendererBack_OnValidatePushesTheInspectorValues ()
	{
		var go = new GameObject ("Sorted", typeof (RenderOrder));
		var renderer = go.GetComponent<Renderer> ();
		renderer.sortingLayerName = "Front";
		renderer.sortingOrder = 5;
		// Reset copies the renderer's Front/5 into RenderOrder, and OnValidate then writes those
		// stored values back over Back/1.
		go.SendMessage ("Reset");
		renderer.sortingLayerName = "Back";
		renderer.sortingOrder = 1;
		go.SendMessage ("OnValidate");

		Assert.Equal ("Front", renderer.sortingLayerName);
		Assert.Equal (5, renderer.sortingOrder);
	}

	[Fact]
	public void SavedMeshIsRebuiltWhenEnabled ()
	{
		var gen = Generate (notched, true);
		var saved = gen.gameObject.AddComponent<VoSerializeMesh> ();
		// SaveMesh stores the mesh data; re-enabling the component with an empty MeshFilter
		// rebuilds an identical mesh, colours included.
		saved.SaveMesh ();
		var original = gen.meshFilter.sharedMesh;
		gen.meshFilter.sharedMesh = null;
		saved.enabled = false;
		saved.enabled = true;

		var rebuilt = gen.meshFilter.sharedMesh;
		Assert.Equal (original.vertices, rebuilt.vertices);
		Assert.Equal (original.triangles, rebuilt.triangles);
		Assert.Equal (original.uv, rebuilt.uv);
		Assert.Equal (original.colors, rebuilt.colors);
	}

	[Fact]
	public void ClearedMeshIsNotRebuilt ()
	{
		var saved = Generate (square).gameObject.AddComponent<VoSerializeMesh> ();
		saved.SaveMesh ();
		// ClearMesh drops the saved data, so re-enabling leaves the filter empty.
		saved.ClearMesh ();
		saved.GetComponent<MeshFilter> ().sharedMesh = null;
		saved.enabled = false;
		saved.enabled = true;

		Assert.Null (saved.GetComponent<MeshFilter> ().sharedMesh);
	}
}
