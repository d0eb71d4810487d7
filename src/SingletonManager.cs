using UnityEngine;

/**
*	Base for managers that exist once. I returns the one in the scene, or makes one on a new
*  GameObject named after T and keeps it across scene loads.
*/
public class SingletonManager<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _I;
	public static T I {
		get {
			if (_I == null) {
				_I = FindObjectOfType<T> ();
				if (_I == null) {
					_I = new GameObject (typeof (T).Name).AddComponent<T> ();
					DontDestroyOnLoad (_I.gameObject);
				}
			}

			return _I;
		}
	}

	public virtual void OnDestroy ()
	{
		if (_I == this) {
			_I = null;
		}
	}
}
