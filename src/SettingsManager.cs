using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif


/**
*	Singleton class to manage settings which are initialized and
*  provisioned automatically (lazily) when first accessed.
*  Settings managed by this class are not game dependent, therefore
*  any game can freely set (write) to it's values.
*  A good usage for such scenario is storing last values input by the game
*  developer for tools.
*/
public class SettingsManager : SingletonManager<SettingsManager>
{
	public const string path = "Settings/{0}";
	private const string tweakPath = "Tweaks";
	private const string toolsPath = "Tools";
	private const string buildPath = "Build";


	/// <summary>
	/// Names to be formatted into path. Tweaks is not among them.
	/// </summary>
	public static string[] AllSettings {
		get {
			return new string[] {
				toolsPath,
				buildPath
			};
		}
	}

	private TweakSettings _Tweaks;
	public TweakSettings Tweaks {
		get {
			if (_Tweaks == null) {
				// Loads e.g. Settings/Tweaks from a Resources folder. If no such asset exists this
				// stays null, and the next access tries again.
				_Tweaks = Resources.Load<TweakSettings> (string.Format (path, tweakPath));
			}

			return _Tweaks;
		}
	}
}
