using System;
using UnityEngine;

/**
*  Simple yet elegant attribute class to highlight null UnityEngine.Object member fields.
*  ItsPropertyDrawer extension class in ./Editor/Common/RequireReferenceDrawer.cs
*/
public class RequireReferenceAttribute : PropertyAttribute {}
