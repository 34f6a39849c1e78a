using UnityEngine;

namespace com.CYNORIX.GameManagerFramework.Base {
	/// <summary>
	/// A stack of coroutines made by CoroutineStackManager.Create, on the manager's own GameObject.
	/// </summary>
	public class CoroutineStack : MonoBehaviour {
		public CoroutineStackManager mgr;
	}
}
