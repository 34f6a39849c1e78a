using UnityEngine;

namespace com.CYNORIX.PopUpsManager {
	/// <summary>
	/// A popup on screen; closing it destroys its GameObject.
	/// </summary>
	public class PopUpLayer : MonoBehaviour {
		public virtual void Close(){
			Destroy(gameObject);
		}
	}
}
