/*
 * Attribute data naming a conditional source field plus a HideInInspector flag, for whatever reads
 * PropertyAttribute on the marked member.
 */
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Field | AttributeTargets.Property, Inherited = true)]
public class HideIfBoolAttribute : PropertyAttribute
{
	public bool HideInInspector;
	public string ConditionalSourceField = "";

	/// <summary>
	/// The one-argument form sets HideInInspector to true.
	/// </summary>
	public HideIfBoolAttribute(string conditionalSourceField)
	{
		ConditionalSourceField = conditionalSourceField;
		HideInInspector = true;
	}

	public HideIfBoolAttribute(string conditionalSourceField, bool hideInInspector)
	{
		ConditionalSourceField = conditionalSourceField;
		HideInInspector = hideInInspector;
	}
}
