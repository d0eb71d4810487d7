/*
 * Exposes a renderer's sorting layer and order as properties mirrored into serialized fields.
 * OnValidate applies inspector edits to the renderer, and Reset copies the renderer's current
 * values in.
 */
using UnityEngine;

[ExecuteAlways]
[RequireComponent (typeof (MeshRenderer))]
public class RenderOrder : MonoBehaviour
{
	[SortingLayer][SerializeField] private string _sortingLayer = default;
	[SerializeField] private int _orderInLayer = default;

	public string sortingLayer {
		// Reads the renderer, not the field.
		get {
			return GetComponent<Renderer> ().sortingLayerName;
		}
		set {
			_sortingLayer = value;
			GetComponent<Renderer> ().sortingLayerName = value;
		}
	}

	public int orderInLayer {
		get {
			return GetComponent<Renderer> ().sortingOrder;
		}
		set {
			_orderInLayer = value;
			GetComponent<Renderer> ().sortingOrder = value;
		}
	}

	void Reset ()
	{
		_sortingLayer = sortingLayer;
		_orderInLayer = orderInLayer;
	}

	void OnValidate ()
	{
		sortingLayer = _sortingLayer;
		orderInLayer = _orderInLayer;
	}
}
