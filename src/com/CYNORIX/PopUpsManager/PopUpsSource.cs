using UnityEngine;

namespace com.CYNORIX.PopUpsManager {
	/// <summary>
	/// Where a PopupLauncher's popups come from.
	/// </summary>
	public class PopUpsSource : MonoBehaviour {
	}
}
