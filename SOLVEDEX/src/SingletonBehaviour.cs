/*
 * Gives each T one lazily found or created instance, with static state kept separately for every
 * closed generic type. Instance reuses a scene object if one exists and otherwise makes a
 * persistent one. It returns null once OnDestroy has set the flag, until RemoveInstance clears it.
 */
using UnityEngine;

public class SingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;
	private static object _lock = new object();
	private static bool applicationIsQuitting = false;
	
	public static T Instance {
		get {
			if (applicationIsQuitting) {
				Debug.LogError("[Singleton] Instance '" + typeof(T) + "' already destroyed on application quit." +
					" Won't create again - returning null.");
				return null;
			}
			
			
			lock(_lock) {
				if (_instance == null) {
					_instance = (T) FindObjectOfType(typeof(T));
					
					// With several T objects in the scene, the first one found is returned and
					// nothing is created.
					if (FindObjectsOfType(typeof(T)).Length > 1) {
						Debug.LogError("[Singleton] Something went really wrong " +
							" - there should never be more than 1 singleton!" +
							" Reopenning the scene might fix it.");
						return _instance;
					}
					
					if (_instance == null) {
						GameObject go = new GameObject();
						_instance = go.AddComponent<T>();
						go.name = "(singleton) " + typeof(T);

						DontDestroyOnLoad(go);
					}
				}
				
				return _instance;
			}
		}
	}
	
	/// <summary>
	/// After any T instance is destroyed, Instance returns null for that T.
	/// </summary>
	public void OnDestroy () {
		applicationIsQuitting = true;
	}

	protected void RemoveInstance() {
		applicationIsQuitting = false;
		_instance = null;
	}

	
	public static bool IsAlive() {
		return applicationIsQuitting == false;
	}
}
