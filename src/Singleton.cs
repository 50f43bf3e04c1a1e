using UnityEngine;

/// <summary>
/// One live instance per type, kept across scene loads. A second instance destroys its own object
/// in Awake, before its OnEnable and Start run. Subclasses with their own Awake hide this one, so
/// the getter also looks for a live instance when none has registered.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	/// <summary>
	/// Null when none exists (a destroyed instance counts as none).
	/// </summary>
	public static T instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<T>();
			}
			return _instance;
		}
	}

	protected virtual void Awake() {
		if (_instance != null && _instance != this) {
			// Ya hay uno: el nuevo se elimina y el primero se queda
			DestroyImmediate(gameObject);
			return;
		}
		_instance = this as T;
		DontDestroyOnLoad(gameObject);
	}
}
