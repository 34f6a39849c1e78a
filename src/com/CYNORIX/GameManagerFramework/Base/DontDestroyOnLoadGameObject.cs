// put onto a gameObject to make it survive level changes
using UnityEngine;

namespace com.CYNORIX.GameManagerFramework.Base {
public class DontDestroyOnLoadGameObject : MonoBehaviour {

	/// <summary>
	/// This runs on every enable and applies to the whole GameObject with all its components.
	/// </summary>
	private void OnEnable(){
		DontDestroyOnLoad(this.gameObject);
	}
}
}
