using System;
using UnityEngine;

/// <summary>
/// Marks a string field that holds a sorting layer name.
/// </summary>
public class SortingLayerAttribute : PropertyAttribute {}
