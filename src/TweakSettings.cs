using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

/// <summary>
/// Loaded lazily by SettingsManager.Tweaks from Settings/Tweaks in Resources.
/// </summary>
public class TweakSettings : ScriptableObject
{
	[Header ("Hacks")]
	public bool testSetting = false;
}
