/*
 * Attribute data pairing the name of a conditional source field with a target value, held as a
 * string rather than an enum value.
 */
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Field | AttributeTargets.Property, Inherited = true)]
public class HideIfEnumAttribute : PropertyAttribute
{
	public string targetValue;
	public string ConditionalSourceField = "";

	public HideIfEnumAttribute(string conditionalSourceField, string targetValue)
	{
		ConditionalSourceField = conditionalSourceField;
		this.targetValue = targetValue;
	}
}
