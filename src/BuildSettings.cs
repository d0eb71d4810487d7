using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

/// <summary>
/// Asset holding build options. Defaults here apply only to a newly created asset, not to one
/// already saved.
/// </summary>
public class BuildSettings : ScriptableObject
{
	[Header ("General")]
	public bool quickBuild = false;
	public bool devBuild = false;
	public BuildType type = BuildType.DEFAULT;
	public BuildVariant variant = BuildVariant.NORMAL;
	public bool pushNotifications = false;
	public bool libzFramework = false;

	[Header ("Fastlane")]
	public bool useMatchProvisioning;
	public string itunesUser;
	public string teamID;
	public string matchGitUrl;
	public string developCodeSignID;
	public string distributeCodeSignID;

	public string sceneRoot = "Scenes";

	[Header ("XCode")]
	public string runOnDevice = "Rhea";
	public bool useBetaXcode = true;
}
