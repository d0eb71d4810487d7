using System;
using UnityEngine;

/// <summary>
/// Shows the field only while the named bool source field is true.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Field | AttributeTargets.Property, Inherited = true)]
public class ShowIfBoolAttribute : PropertyAttribute
{
	public string ConditionalSourceField = "";

	public ShowIfBoolAttribute(string conditionalSourceField)
	{
		ConditionalSourceField = conditionalSourceField;
	}
}
