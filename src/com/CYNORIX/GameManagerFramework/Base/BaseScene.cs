using UnityEngine;

namespace com.CYNORIX.GameManagerFramework.Base {
	/// <summary>
	/// A scene's root behaviour; it makes itself the GameManager's current scene as it wakes.
	/// </summary>
	public class BaseScene : MonoBehaviour {
		protected virtual void Awake(){
			SingletonGameObject<GameManager>.Instance.currentScene = this;
		}
	}
}
