/// <summary>
/// Singleton pattern for MonoBehaviours 
/// (object is a component that gets placed on a GameObject, can also create a GameObject with the component 
// attached if needed).
/// </summary>
using UnityEngine;
using System.Runtime.CompilerServices;

namespace com.CYNORIX.GameManagerFramework.Base {
	public abstract class SingletonGameObject<T> : MonoBehaviour where T : MonoBehaviour {

		/// <summary>
		/// These are static per closed type T, so each subclass has its own instance and lock.
		/// </summary>
		protected static T _instance;
		protected static object _lock = new object();
		private static bool applicationIsQuitting = false;
		
		public static bool exists{
			get{
				return _instance != null;
			}
		}


		public static T Instance {
			get {
				if (applicationIsQuitting) {
					Debug.LogWarning("[Singleton] Instance '"
						+ typeof(T) + "' already destroyed on application quit." +
						" Won't create again - returning null.");
					return null;
				}
				
				lock(_lock) {
					if (_instance == null) {
						// A component already placed in the scene is adopted as it is, and
						// Initialize is never sent to it.
						_instance = (T)FindObjectOfType(typeof(T));
						if (FindObjectsOfType(typeof(T)).Length > 1) {
							Debug.LogError("[Singleton] Something went really wrong " +
								" - there should never be more than 1 singleton!" +
								" Reopenning the scene might fix it.");
							// With duplicates present, this returns the one found instead of
							// creating another.
							return _instance;
						}
						
						
						if (_instance == null) {
							// Only self-created instances are renamed, kept across scene loads,
							// and then sent Initialize.
							GameObject singleton = new GameObject();
							_instance = singleton.AddComponent<T>();
							singleton.name = "(singleton) "+ typeof(T).Name;

							DontDestroyOnLoad(singleton);
							Debug.Log("[Singleton] Initialize " + singleton);
							singleton.SendMessage("Initialize");
						}
					}

					return _instance;
				}
			}
		}

		public abstract void Initialize();
		
		#region Unity Events
		
		protected virtual void Destroyed() { }
		
		protected virtual void OnEnable(){}
		
		protected virtual void OnDisable(){}
		
		protected virtual void OnDestroy(){
			// Only the instance itself is forgotten; the next call finds or makes another.
			if (_instance == this) {
				_instance = null;
			}
		}
		
		protected virtual void OnApplicationQuit(){
			applicationIsQuitting = true;
		}
		
		protected virtual void Update(){}
		
		protected virtual void Start(){}
		#endregion
	}
}
